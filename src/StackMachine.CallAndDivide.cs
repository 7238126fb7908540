public partial class StackMachine
{
    /// <summary>
    /// Reads a token, resolves it to a target bound to this machine, then pops the top stack value
    /// and stores it there.
    /// </summary>
    private void EmitDeferredCall()
    {
        int token = reader.ReadInt32();
        StackMachine.StackValue resolved = new StackMachine.ObjectValue2(ResolveToken(token));
        StackMachine.StackValue target = new StackMachine.BoundValue(resolved.GetValue(), this);
        StackMachine.StackValue value = valueStack.Take();
        target.SetValue(value);
    }

    private void DivideInt64WithRemainder()
    {
        // Right is popped before left because it was pushed last.
        StackMachine.StackValue right = valueStack.Take();
        StackMachine.StackValue left = valueStack.Take();
        valueStack.SetValue(StackMachine.LongValue.DivideWithRemainder(left, right));
    }
}
