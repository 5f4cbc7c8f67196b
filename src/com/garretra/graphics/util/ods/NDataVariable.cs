/*
 * Holds double values on top of DataVariable: the constructor sets type 0 and binds both the
 * element class and a "Best" FormatObject to java.lang.Double. SetValue and Append box a double
 * and pass it, with the inherited data, to the inherited SetNewValue. The Double class is loaded
 * by name once and cached in a static field shared by all instances.
 */
using System.Runtime.CompilerServices;
using IKVM.Attributes;
using java.applet;
using java.lang;

namespace com.garretra.graphics.util.ods
{
    [Implements(new[] { "com.garretra.graphics.util.ods.ISASNDataVariable" })]
    public class NDataVariable : DataVariable, ISASNDataVariable, ISASDataVariable
    {
        // Cached java.lang.Double class, null until the first constructor call loads it.
        private static Class doubleClass;

        [SpecialName]
        private static ikvm.@internal.CallerID callerId;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool SetValue(int i, double d)
        {
            return this.SetNewValue(this.data, i, Double.valueOf(d));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public NDataVariable(Applet a, string str1, string str2)
            : base(a, str1, str2)
        {
            this.type = 0;
            // Loads the class only while the cache is empty, so the next line reuses the cached
            // value.
            this.objClass = doubleClass != null ? doubleClass : (doubleClass = LoadClass("java.lang.Double"));
            this.fmtObj = new FormatObject(a, "Best", doubleClass != null ? doubleClass : (doubleClass = LoadClass("java.lang.Double")));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static Class LoadClass(string name)
        {
            try
            {
                return Class.forName(name, GetCallerId());
            }
            catch (ClassNotFoundException e)
            {
                // A missing class is rethrown as an error carrying the original message.
                throw new NoClassDefFoundError(Throwable.instancehelper_getMessage(e));
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual bool Append(double d)
        {
            // Same path as SetValue, but with index -1 in place of a caller-given position.
            return this.SetNewValue(this.data, -1, Double.valueOf(d));
        }

        [SpecialName]
        private static ikvm.@internal.CallerID GetCallerId()
        {
            // Lazily creates one caller identity, reused by every later class load.
            if (callerId == null)
            {
                callerId = new CallerIdImpl();
            }
            return callerId;
        }

        private sealed class CallerIdImpl : ikvm.@internal.CallerID
        {
            internal CallerIdImpl()
            {
            }
        }
    }
}
