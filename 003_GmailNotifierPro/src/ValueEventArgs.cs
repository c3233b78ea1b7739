/*
 * Carries one value of type T0 with an event; it holds default(T0) until SetValue is called.
 */
using System;


internal sealed class ValueEventArgs<T0> : EventArgs
{
    private T0 value;

    public ValueEventArgs()
    {
    }

    public T0 GetValue()
    {
        return this.value;
    }
    public void SetValue(T0 newValue)
    {
        this.value = newValue;
    }
}
