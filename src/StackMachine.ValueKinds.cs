using System;
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.InteropServices;

public partial class StackMachine
{
	private sealed partial class BoolValue : NumericValue
	{
		/// <summary>
		/// Accepts either another stack value, read through its AsBoolean, or any object
		/// Convert.ToBoolean understands; for example, an Int32 of 0 becomes false and 5 becomes
		/// true.
		/// </summary>
		public override void SetValue(object value)
		{
			StackValue stackValue = value as StackValue;
			if (stackValue != null)
			{
				boolValue = stackValue.AsBoolean();
				return;
			}
			boolValue = Convert.ToBoolean(value);
		}

		public override object GetValue()
		{
			return boolValue;
		}

		/// <summary>
		/// The copy is an IntValue built from AsInt32, so cloning produces an integer-kind value
		/// and not another BoolValue.
		/// </summary>
		public override StackValue Clone()
		{
			return new IntValue(AsInt32());
		}
	}

	/// <summary>
	/// Holds one UTF-16 code unit; the narrowing accessors cast the 16-bit value, so a char of
	/// 0x01FF gives AsByte 0xFF and AsSByte -1, while AsInt32 and AsUInt32 widen it without loss.
	/// </summary>
	private sealed class CharValue : NumericValue
	{
		private char charValue;
		public override ushort AsUInt16()
		{
			return charValue;
		}

		public override sbyte AsSByte()
		{
			return (sbyte)charValue;
		}

		public override short AsInt16()
		{
			return (short)charValue;
		}

		public override uint AsUInt32()
		{
			return charValue;
		}

		public override object GetValue()
		{
			return charValue;
		}

		/// <summary>
		/// As with BoolValue, cloning yields an IntValue that carries the character's numeric code.
		/// </summary>
		public override StackValue Clone()
		{
			return new IntValue(charValue);
		}

		public override byte AsByte()
		{
			return (byte)charValue;
		}

		public override int AsInt32()
		{
			return charValue;
		}

		public override void SetValue(object value)
		{
			StackValue stackValue = value as StackValue;
			if (stackValue != null)
			{
				charValue = stackValue.AsChar();
				return;
			}
			// Convert.ToChar throws for numbers outside 0 to 65535, such as -1 or 70000, instead
			// of wrapping them.
			charValue = Convert.ToChar(value);
		}

		public CharValue(char value)
		{
			charValue = value;
		}
	}

	/// <summary>
	/// Refers to one slot of an existing array and holds no copy, so reads and writes go straight
	/// to targetArray at elementIndex.
	/// </summary>
	private sealed class ArrayElementValue : StackValue
	{
		internal unsafe delegate void SetterDelegate(void* p0, Array p1, int index);
		private int elementIndex;
		private Array targetArray;
		private static ConcurrentDictionary<Type, SetterDelegate> setterCache = new ConcurrentDictionary<Type, SetterDelegate>();
		/// <summary>
		/// Returns itself because the value is a location; any copy must keep pointing at the same
		/// slot.
		/// </summary>
		public override StackValue Clone()
		{
			return this;
		}

		public override void SetValue(object value)
		{
			// The array's runtime element type is used, so a stack value is first rewrapped into
			// that type before the Convert step below.
			System.Type elementType = targetArray.GetType().GetElementType();
			StackValue stackValue = value as StackValue;
			if (stackValue != null)
			{
				value = stackValue.WrapByType(elementType).GetValue();
			}
			// Char and integral element types are normalised with Convert, which throws
			// OverflowException for out-of-range numbers, e.g. 300 into a byte array; other
			// element types pass the value to Array.SetValue unchanged.
			switch (Type.GetTypeCode(elementType))
			{
			case TypeCode.Char:
				value = Convert.ToChar(value);
				break;
			case TypeCode.SByte:
				value = Convert.ToSByte(value);
				break;
			case TypeCode.Byte:
				value = Convert.ToByte(value);
				break;
			case TypeCode.Int16:
				value = Convert.ToInt16(value);
				break;
			case TypeCode.UInt16:
				value = Convert.ToUInt16(value);
				break;
			case TypeCode.Int32:
				value = Convert.ToInt32(value);
				break;
			case TypeCode.UInt32:
				value = Convert.ToUInt32(value);
				break;
			case TypeCode.Int64:
				value = Convert.ToInt64(value);
				break;
			case TypeCode.UInt64:
				value = Convert.ToUInt64(value);
				break;
			}
			targetArray.SetValue(value, elementIndex);
		}

		public override object GetValue()
		{
			return targetArray.GetValue(elementIndex);
		}

		/// <summary>
		/// UnsafeAddrOfPinnedArrayElement computes the element's address but does not pin the
		/// array, so the address stays valid only while the array is pinned.
		/// </summary>
		public override nint AsNativeInt()
		{
			return Marshal.UnsafeAddrOfPinnedArrayElement(targetArray, elementIndex);
		}

		public override unsafe nuint AsUIntPtr()
		{
			// Takes the signed address and reinterprets the same pointer as unsigned.
			IntPtr pointer = AsNativeInt();
			return new UIntPtr(pointer.ToPointer());
		}

		public ArrayElementValue(object array, int index)
		{
			// The cast throws InvalidCastException if the object passed is not an array.
			targetArray = (Array)array;
			elementIndex = index;
		}
	}

	/// <summary>
	/// Forwards every shown read, write, field and unmanaged-memory operation to the wrapped value,
	/// and returns itself from Clone so clones share that inner value.
	/// </summary>
	private class AccessorWrapper : StackValue
	{
		private StackValue inner;
		public override void StoreToField(FieldInfo field, object target)
		{
			inner.StoreToField(field, target);
		}

		public override unsafe void WriteUnmanaged(void* destination, Type type)
		{
			inner.WriteUnmanaged(destination, type);
		}

		public override void SetValue(object value)
		{
			inner.SetValue(value);
		}

		public override object GetValue()
		{
			return inner.GetValue();
		}

		public override object LoadFromField(FieldInfo field)
		{
			return inner.LoadFromField(field);
		}

		public override StackValue Clone()
		{
			return this;
		}

		public AccessorWrapper(StackValue value)
		{
			inner = value;
		}
	}

	/// <summary>
	/// Reads and writes pass through the accessor value; SetValue first unwraps a stack value to
	/// its raw object, so the accessor always receives a plain object.
	/// </summary>
	private class StoreInstruction : StackValue
	{
		private Type targetType;
		private StackValue accessor;
		/// <summary>
		/// Negation yields a new ObjectValue2 built from targetType, not a negated number.
		/// </summary>
		public override StackValue Negate()
		{
			return new ObjectValue2(targetType);
		}

		public override StackValue Clone()
		{
			return this;
		}

		public override object GetValue()
		{
			return accessor.GetValue();
		}

		public override void SetValue(object value)
		{
			StackValue stackValue = value as StackValue;
			if (stackValue != null)
			{
				value = stackValue.GetValue();
			}
			accessor.SetValue(value);
		}
	}

	private sealed partial class PointerWrapper : StackValue
	{
		/// <summary>
		/// Raw address of the pointed-to memory; each As... accessor dereferences it with the width
		/// named by the method, whatever targetType says.
		/// </summary>
		private nint address;
		private System.Type targetType;
		private static ConcurrentDictionary<System.Type, CopyDelegate> emitterCache;
		public override unsafe byte AsByte()
		{
			return *(byte*)(void*)address;
		}

		public override unsafe ushort AsUInt16()
		{
			return *(ushort*)(void*)address;
		}

		public override unsafe float AsSingle()
		{
			return *(float*)(void*)address;
		}

		public override StackValue Clone()
		{
			return new PointerWrapper(targetType, address);
		}

		public override unsafe uint AsUInt32()
		{
			return *(uint*)(void*)address;
		}

		public override unsafe short AsInt16()
		{
			return *(short*)(void*)address;
		}

		public override unsafe nint AsNativeInt()
		{
			long value;
			// Reads eight bytes in a 64-bit process and four in a 32-bit one; the 32-bit read is
			// sign-extended, so 0xFFFFFFFF becomes -1.
			if (PointerSize != 4)
			{
				value = *(long*)(void*)address;
			}
			else
			{
				value = *(int*)(void*)address;
			}
			return new IntPtr(value);
		}

		public override unsafe char AsChar()
		{
			return (char)(*(ushort*)(void*)address);
		}

		public override unsafe nuint AsUIntPtr()
		{
			long value;
			if (PointerSize != 4)
			{
				value = *(long*)(void*)address;
			}
			else
			{
				// Here the 32-bit read is unsigned, so 0xFFFFFFFF becomes 4294967295 instead.
				value = *(uint*)(void*)address;
			}
			return new UIntPtr((ulong)value);
		}

		public override unsafe object GetValue()
		{
			// Non-primitive value types, and primitives whose type code is Object such as IntPtr,
			// are copied out with Marshal.PtrToStructure; other primitives take the switch below,
			// and reference types such as String reach the default case and throw
			// ArgumentException.
			if (targetType.IsValueType && (!targetType.IsPrimitive || Type.GetTypeCode(targetType) == TypeCode.Object))
			{
				return Marshal.PtrToStructure(address, targetType);
			}
			switch (Type.GetTypeCode(targetType))
			{
			case TypeCode.Boolean:
				return *(bool*)(void*)address;
			case TypeCode.Char:
				return (char)(*(ushort*)(void*)address);
			case TypeCode.SByte:
				return *(sbyte*)(void*)address;
			case TypeCode.Byte:
				return *(byte*)(void*)address;
			case TypeCode.Int16:
				return *(short*)(void*)address;
			case TypeCode.UInt16:
				return *(ushort*)(void*)address;
			case TypeCode.Int32:
				return *(int*)(void*)address;
			case TypeCode.UInt32:
				return *(uint*)(void*)address;
			case TypeCode.Int64:
				return *(long*)(void*)address;
			case TypeCode.UInt64:
				// Reads a signed 64-bit value and casts it unchecked, keeping the bit pattern, so
				// -1 comes back as 18446744073709551615.
				return (ulong)(*(long*)(void*)address);
			case TypeCode.Single:
				return *(float*)(void*)address;
			case TypeCode.Double:
				return *(double*)(void*)address;
			default:
				throw new ArgumentException();
			}
		}

		public override unsafe long AsInt64()
		{
			return *(long*)(void*)address;
		}

		public override unsafe int AsInt32()
		{
			return *(int*)(void*)address;
		}
	}
}
