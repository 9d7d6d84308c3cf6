// Stand-in for the two script runtimes that the UnityScript-compiled files call (the engine's,
// not served by any registry): the late-bound operators and members they use, by reflection.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Boo.Lang.Runtime
{
    public static class RuntimeServices
    {
        public static bool ToBool(object value) => value is bool b ? b : value != null;

        /// <summary>The operators that the scripts name, on numbers.</summary>
        public static object InvokeBinaryOperator(string operatorName, object lhs, object rhs)
        {
            double a = Convert.ToDouble(lhs), b = Convert.ToDouble(rhs);
            switch (operatorName)
            {
                case "op_GreaterThan": return a > b;
                case "op_Multiply": return (float)(a * b);
                default: throw new MissingMethodException("operator", operatorName);
            }
        }

        public static float UnboxSingle(object value) => Convert.ToSingle(value);
    }
}

namespace UnityScript.Lang
{
    public static class UnityRuntimeServices
    {
        /// <summary>A property or field by name; a missing one is an error.</summary>
        public static object GetProperty(object target, string name)
        {
            var type = target.GetType();
            var property = type.GetProperty(name);
            if (property != null)
                return property.GetValue(target);
            var field = type.GetField(name) ?? throw new MissingMemberException(type.Name, name);
            return field.GetValue(target);
        }

        public static object Invoke(object target, string name, object[] args, Type scriptBaseType) =>
            target.GetType().InvokeMember(name, BindingFlags.InvokeMethod | BindingFlags.Public | BindingFlags.Instance, null, target, args);
    }

    public class Array
    {
        readonly List<object> items = new List<object>();
        public int length => items.Count;
        public object this[int index] { get => items[index]; set => items[index] = value; }
        public void Add(object value) { items.Add(value); }
    }

    public static class Extensions
    {
        public static int get_length(System.Array array) => array.Length;
    }
}
