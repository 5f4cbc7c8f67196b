/*
 * Checked exception in the table package, built from a message, from nothing, or from another
 * exception whose toString becomes the message.
 */
namespace com.garretra.table
{
    [global::System.Serializable]
    public class TableException : global::java.lang.Exception
    {
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableException(string paramString) : base(paramString)
        {
        }

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableException()
        {
        }

        /// <summary>
        /// Only the other exception's toString text is kept, as the message; the exception itself
        /// is not passed on as the cause.
        /// </summary>
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TableException(global::java.lang.Exception paramException) : base(global::java.lang.Throwable.instancehelper_toString(paramException))
        {
        }

        [global::IKVM.Attributes.HideFromJava]
        protected TableException(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : base(info, context)
        {
        }
    }
}
