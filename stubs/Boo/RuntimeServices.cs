// Replacement for Boo's runtime (Boo.Lang.Runtime.RuntimeServices): the late-bound operators, conversions
// and property writes that decompiled UnityScript calls.
using System;
using System.Reflection;

namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		static bool IsNumber(object o)
		{
			return o is int || o is float || o is double || o is long || o is short || o is byte;
		}

		public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
		{
			if (operatorName == "op_Addition" && (lhs is string || rhs is string))
				return Convert.ToString(lhs) + Convert.ToString(rhs);
			if (!IsNumber(lhs) || !IsNumber(rhs))
				throw new InvalidOperationException(operatorName + " is not defined for " + lhs + " and " + rhs);
			if (lhs is double || rhs is double)
				return Apply(operatorName, Convert.ToDouble(lhs), Convert.ToDouble(rhs), r => r);
			if (lhs is float || rhs is float)
				return Apply(operatorName, Convert.ToDouble(lhs), Convert.ToDouble(rhs), r => (float)r);
			// Operands that are neither double nor float, longs included, are worked in double and
			// cast to int here, so a long operand yields an int result; Boo keeps long arithmetic
			// for long operands.
			return Apply(operatorName, Convert.ToDouble(lhs), Convert.ToDouble(rhs), r => (int)r);
		}

		static object Apply(string operatorName, double a, double b, Func<double, object> result)
		{
			switch (operatorName)
			{
				case "op_Addition": return result(a + b);
				case "op_Subtraction": return result(a - b);
				case "op_Multiply": return result(a * b);
				case "op_LessThan": return a < b;
				case "op_GreaterThan": return a > b;
			}
			throw new InvalidOperationException(operatorName + " is not supported");
		}

		public static bool EqualityOperator(object lhs, object rhs)
		{
			if (IsNumber(lhs) && IsNumber(rhs))
				return Convert.ToDouble(lhs) == Convert.ToDouble(rhs);
			return Equals(lhs, rhs);
		}

		public static bool ToBool(object value)
		{
			if (value == null)
				return false;
			if (value is bool)
				return (bool)value;
			if (IsNumber(value))
				return Convert.ToDouble(value) != 0;
			if (value is UnityEngine.Object)
				return (UnityEngine.Object)value;
			return true;
		}

		public static float UnboxSingle(object value)
		{
			return Convert.ToSingle(value);
		}

		public static int UnboxInt32(object value)
		{
			return Convert.ToInt32(value);
		}

		public static void SetProperty(object target, string name, object value)
		{
			Type type = target.GetType();
			PropertyInfo p = type.GetProperty(name);
			if (p != null)
				p.SetValue(target, value);
			else
				type.GetField(name).SetValue(target, value);
		}

		public static string op_Addition(string lhs, string rhs)
		{
			return lhs + rhs;
		}
	}
}
