/*
 * Checks whether an enum value has every bit of a flag set; a null argument, or a flag that is not
 * a named member of the value's enum type, gives false.
 */
using System;

public static class EnumExtensions
{
	public static bool ContainsFlag(this Enum value, Enum flag)
	{
		if ((object)value == null || (object)flag == null)
		{
			return false;
		}
		if (!Enum.IsDefined(((object)value).GetType(), flag))
		{
			return false;
		}
		ulong num = Convert.ToUInt64(flag);
		// Example: value 5 and flag 4 give 5 & 4 = 4, which equals the flag, so the result is
		// true.
		return (Convert.ToUInt64(value) & num) == num;
	}

	public static bool ContainsFlagValue<T>(this T value, T flag) where T : struct, IConvertible
	{
		if (!Enum.IsDefined(((object)value).GetType(), flag))
		{
			return false;
		}
		ulong num = Convert.ToUInt64(flag);
		return (Convert.ToUInt64(value) & num) == num;
	}
}
