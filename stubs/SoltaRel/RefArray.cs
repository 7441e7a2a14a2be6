// Stand-in for the device COM library (SoltaRel): writes the elements of a caller's buffer that
// is passed, COM style, as a reference to its first element (IOARmCapabilities2's *_List
// methods). C# cannot step from a ref to the next element without unsafe code, so one small
// dynamic method does the address arithmetic.
using System;
using System.Reflection.Emit;

namespace stubs.SoltaRel
{
    internal static class RefArray<T>
    {
        public delegate void Setter(ref T first, int index, T value);

        /// <summary>
        /// Sets element index of the buffer that starts at first.
        /// </summary>
        public static readonly Setter SetAt = CreateSetter();

        private static Setter CreateSetter()
        {
            DynamicMethod method = new DynamicMethod("SetAt", null, new Type[] { typeof(T).MakeByRefType(), typeof(int), typeof(T) }, typeof(RefArray<T>).Module, true);
            ILGenerator il = method.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldarg_1);
            il.Emit(OpCodes.Conv_I);
            il.Emit(OpCodes.Sizeof, typeof(T));
            il.Emit(OpCodes.Mul);
            il.Emit(OpCodes.Add);
            il.Emit(OpCodes.Ldarg_2);
            il.Emit(OpCodes.Stobj, typeof(T));
            il.Emit(OpCodes.Ret);
            return (Setter)method.CreateDelegate(typeof(Setter));
        }
    }
}
