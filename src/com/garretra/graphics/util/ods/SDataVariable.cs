/*
 * Stores string values in a data variable. The constructor sets type code 1 and records
 * java.lang.String as the value class, which it loads on first need through a lazily created
 * caller identity and keeps in a static field. SetValue and Append reject null strings, wrap other
 * strings as Java strings and pass them to the base SetNewValue with the current data, Append
 * using index -1.
 */
using IKVM.Attributes;
using ikvm.@internal;
using java.lang;
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.ods
{
    [Implements(new string[]
    {
        "com.garretra.graphics.util.ods.ISASSDataVariable"
    })]
    public class SDataVariable : DataVariable, ISASSDataVariable, ISASDataVariable
    {
        private static java.lang.Class stringClass;
        [SpecialName]
        private static CallerID callerId;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SDataVariable(java.applet.Applet a, string str1, string str2) : base(a, str1, str2)
        {
            this.type = 1;
            java.lang.Class valueClass;
            // The class is resolved only while the cached field is null; later instances reuse the
            // cached value.
            if (SDataVariable.stringClass != null)
            {
                valueClass = SDataVariable.stringClass;
            }
            else
            {
                valueClass = SDataVariable.LoadClass("java.lang.String");
                stringClass = valueClass;
            }
            this.objClass = valueClass;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static java.lang.Class LoadClass(string a)
        {
            try
            {
                return java.lang.Class.forName(a, SDataVariable.GetCallerId());
            }
            catch (ClassNotFoundException ex)
            {
                // A missing class becomes a NoClassDefFoundError that carries the original
                // message.
                string message = Throwable.instancehelper_getMessage(ex);
                throw new NoClassDefFoundError(message);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetValue(int i, string str)
        {
            // A null string returns false without calling SetNewValue.
            return str != null && base.SetNewValue(this.data, i, java.lang.String.newhelper(str));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Append(string str)
        {
            return str != null && base.SetNewValue(this.data, -1, java.lang.String.newhelper(str));
        }
        [SpecialName]
        private static CallerID GetCallerId()
        {
            // The instance is created on the first call, and later calls return that same
            // instance.
            if (SDataVariable.callerId == null)
            {
                SDataVariable.callerId = new SDataVariable.LocalCallerId();
            }
            return SDataVariable.callerId;
        }
        private sealed class LocalCallerId : CallerID
        {
            internal LocalCallerId()
            {
            }
        }
    }
}
