public partial class StackMachine {
  private void AddTopTwo() {
    // The top of the stack is the right operand, so it is taken before the left.
    StackMachine.StackValue right = this.valueStack.Take();
    uint left = this.valueStack.Take().AsUInt32();
    uint rightValue = right.AsUInt32();
    // Unsigned addition wraps on overflow in an unchecked context, and the cast keeps the bits as
    // an int.
    this.valueStack.SetValue(new StackMachine.IntValue((int) (left + rightValue)));
  }
}
