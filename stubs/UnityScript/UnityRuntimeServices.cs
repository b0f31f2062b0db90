// Replacement for UnityScript's runtime (UnityScript.Lang.UnityRuntimeServices): late-bound property reads,
// method calls (an IEnumerator result on a MonoBehaviour runs as a coroutine) and value-type write-back.
using System;
using System.Collections;
using System.Reflection;
using Boo.Lang.Runtime;

namespace UnityScript.Lang
{
	public static class UnityRuntimeServices
	{
		const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.FlattenHierarchy;

		public static object GetProperty(object target, string name)
		{
			Type type = target.GetType();
			PropertyInfo p = type.GetProperty(name, Members);
			if (p != null)
				return p.GetValue(target);
			return type.GetField(name, Members).GetValue(target);
		}

		public static object Invoke(object target, string name, object[] args, Type scriptBaseType)
		{
			foreach (MethodInfo m in target.GetType().GetMethods(Members))
			{
				if (m.Name != name || !Fits(m.GetParameters(), args))
					continue;
				object result = m.Invoke(target, args);
				UnityEngine.MonoBehaviour b = target as UnityEngine.MonoBehaviour;
				if (result is IEnumerator && !ReferenceEquals(b, null))
					return b.StartCoroutine((IEnumerator)result);
				return result;
			}
			throw new MissingMethodException(target.GetType().Name, name);
		}

		static bool Fits(ParameterInfo[] parameters, object[] args)
		{
			if (parameters.Length != args.Length)
				return false;
			for (int i = 0; i < args.Length; i++)
				if (args[i] != null && !parameters[i].ParameterType.IsInstanceOfType(args[i]))
					return false;
			return true;
		}

		public static void PropagateValueTypeChanges(ValueTypeChange[] changes)
		{
			foreach (ValueTypeChange change in changes)
				change.Propagate();
		}

		public abstract class ValueTypeChange
		{
			internal abstract void Propagate();
		}

		public class MemberValueTypeChange : ValueTypeChange
		{
			object target;
			string member;
			object value;

			public MemberValueTypeChange(object target, string member, object value)
			{
				this.target = target;
				this.member = member;
				this.value = value;
			}

			internal override void Propagate()
			{
				if (value is ValueType)
					RuntimeServices.SetProperty(target, member, value);
			}
		}
	}
}
