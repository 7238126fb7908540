/*
 * Models the values of a stack machine. The abstract StackValue base implements its typed
 * accessors by passing GetValue through Convert, and subclasses override them. HolderValueProxy
 * keeps its storage in an IBoxedValue and unwraps StackValue arguments before assigning them.
 * ChainedValueProxy forwards nearly every member to an inner StackValue but pairs it with its own
 * integer code. ValueSink declares an assign/peek pair, and ChecksumCalculator holds a byte array
 * and an enum of explicitly numbered steps.
 */
using System;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Reflection;
using System.Reflection.Emit;

public partial class StackMachine
{
	/// <summary>
	/// Abstract pair for storage: Assign stores an object and Peek reads one back.
	/// </summary>
	private abstract class ValueSink
	{
        public abstract void Assign(object p0);

        public abstract object Peek();

        protected ValueSink()
        {
        }
    }

    /// <summary>
    /// Reads and writes go through the IBoxedValue, so several holders sharing one box see each
    /// other's writes.
    /// </summary>
    private class HolderValueProxy : StackMachine.StackValue
    {
        private StackMachine.IBoxedValue proxy;

        public override object GetValue()
        {
            return this.proxy.GetValue();
        }

        public override void SetValue(object value)
        {
            // Unwraps one level of StackValue so the box receives the underlying object, not the
            // wrapper; a StackValue whose GetValue returns 5 causes 5 to be assigned.
            StackMachine.StackValue inner = value as StackMachine.StackValue;
            if (inner != null)
            {
                value = inner.GetValue();
            }
            this.proxy.Assign(value);
        }

        /// <summary>
        /// The type argument is ignored; only the pointer is handed to the box.
        /// </summary>
        public override unsafe void WriteUnmanaged(void* pointer, Type type)
        {
            this.proxy.SetPointer(pointer);
        }

        public override StackMachine.StackValue Clone()
        {
            // The copy wraps whatever Resolve returns instead of reusing this.proxy directly.
            return new StackMachine.HolderValueProxy(this.proxy.Resolve());
        }

        public HolderValueProxy(StackMachine.IBoxedValue proxy)
        {
            this.proxy = proxy;
        }

        public HolderValueProxy(Type type, object value)
        {
            // Builds BoxedValue<T> for the runtime type via reflection, passing value as the sole
            // constructor argument; typeof(int) with 3 yields a BoxedValue<int> given 3, and a
            // value unsuited to that constructor makes Activator throw.
            this.proxy = (StackMachine.IBoxedValue)Activator.CreateInstance(typeof(StackMachine.BoxedValue<>).MakeGenericType(type), new object[] { value });
        }
    }

    private sealed partial class ChecksumCalculator
    {
        public ChecksumCalculator(byte[] source) {
            // Keeps the caller's array reference, so later changes to that array are seen here.
            data = source;
        }

        /// <summary>
        /// Every value is set explicitly and declaration order does not follow numeric order, so
        /// code casting to or from int relies on these exact numbers.
        /// </summary>
        internal enum ChecksumStep
        {
            Step31 = 31,
            Step21 = 21,
            Step28 = 28,
            Step8 = 8,
            Step30 = 30,
            Step17 = 17,
            Step0 = 0,
            Step26 = 26,
            Step20 = 20,
            Step15 = 15,
            Step3 = 3,
            Step24 = 24,
            Step7 = 7,
            Step2 = 2,
            Step29 = 29,
            Step12 = 12,
            Step11 = 11,
            Step25 = 25,
            Step19 = 19,
            Step16 = 16,
            Step32 = 32,
            Step4 = 4,
            Step13 = 13,
            Step27 = 27,
            Step9 = 9,
            Step69 = 69,
            Step1 = 1,
            Step6 = 6,
            Step14 = 14,
            Step23 = 23,
            Step65 = 65,
            Step18 = 18,
            Step22 = 22,
            Step10 = 10,
            Step5 = 5
        }
    }

    private sealed partial class ChainedValueProxy : StackMachine.StackValue
    {
        /// <summary>
        /// Kept beside the inner value; only Negate and Clone read it.
        /// </summary>
        int kindCode;
        StackMachine.StackValue inner;

        public override bool AsBoolean()
        {
            return this.inner.AsBoolean();
        }

        public override IntPtr AsNativeInt()
        {
            return this.inner.AsNativeInt();
        }

        public override double AsDouble()
        {
            return this.inner.AsDouble();
        }

        public override object GetValue()
        {
            return this.inner.GetValue();
        }

        public override ushort AsUInt16()
        {
            return this.inner.AsUInt16();
        }

        public override ulong AsUInt64()
        {
            return this.inner.AsUInt64();
        }

        public override void SetValue(object value)
        {
            this.inner.SetValue(value);
        }

        public override int AsInt32()
        {
            return this.inner.AsInt32();
        }

        public override uint AsUInt32()
        {
            return this.inner.AsUInt32();
        }

        public override StackMachine.StackValue Negate()
        {
            // Does not consult the inner value: the result is a new IntValue built from kindCode
            // alone.
            return new StackMachine.IntValue(kindCode);
        }

        public override short AsInt16()
        {
            return this.inner.AsInt16();
        }

        public override char AsChar()
        {
            return this.inner.AsChar();
        }

        public override StackMachine.StackValue Clone()
        {
            // The clone shares the same inner instance, so a SetValue through either proxy reaches
            // the same object.
            return new StackMachine.ChainedValueProxy(this.inner, kindCode);
        }

        public override byte AsByte()
        {
            return this.inner.AsByte();
        }

        public override float AsSingle()
        {
            return this.inner.AsSingle();
        }

        public override UIntPtr AsUIntPtr()
        {
            return this.inner.AsUIntPtr();
        }

        public override long AsInt64()
        {
            return this.inner.AsInt64();
        }

        public override sbyte AsSByte()
        {
            return this.inner.AsSByte();
        }
    }

    private abstract partial class StackValue
    {
		public static readonly MethodInfo PointerConversionMethod;
		public static readonly int PointerSize;

        public abstract object GetValue();

        public abstract void SetValue(object value);

        public abstract StackMachine.StackValue Clone();

        /// <summary>
        /// Base accessors round-trip through Convert, so unsuitable values throw; AsByte on a value
        /// of 300 raises OverflowException, and a non-convertible object raises
        /// InvalidCastException.
        /// </summary>
        public virtual bool AsBoolean()
        {
            return Convert.ToBoolean(this.GetValue());
        }

        public virtual IntPtr AsNativeInt()
        {
            // Throws unless overridden; ChainedValueProxy overrides it by forwarding.
            throw new InvalidOperationException();
        }

        public virtual unsafe void WriteUnmanaged(void* pointer, Type type)
        {
            // Throws unless overridden; HolderValueProxy overrides it to pass the pointer to its
            // box.
            throw new InvalidOperationException();
        }

        public virtual ulong AsUInt64()
        {
            // A negative source such as -1 makes Convert.ToUInt64 throw OverflowException rather
            // than wrap.
            return Convert.ToUInt64(this.GetValue());
        }

        public virtual float AsSingle()
        {
            return Convert.ToSingle(this.GetValue());
        }

        public virtual short AsInt16()
        {
            return Convert.ToInt16(this.GetValue());
        }

        public virtual byte AsByte()
        {
            return Convert.ToByte(this.GetValue());
        }

        protected StackValue()
        {
        }
	}
}
