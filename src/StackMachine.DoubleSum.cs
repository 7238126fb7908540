public partial class StackMachine
{
    private void PushDoubleSum()
    {
        // The top of the stack is the right operand, so it is taken first.
        StackValue right = valueStack.Take();
        double left = valueStack.Take().AsDouble();
        double rightValue = right.AsDouble();

        valueStack.SetValue(new DoubleValue(left + rightValue));
    }
}
