/*
 * Declares typed read access to bound parameters by int index. It covers primitives, strings,
 * decimals, dates and times, streams, large objects, arrays, refs, URLs and a generic object, plus
 * isNull. Every member is declared to throw java.sql.SQLException, which C# does not force callers
 * to catch. Primitive getters such as getInt return non-nullable values, so isNull is the way to
 * tell a null parameter from zero or false.
 */
using System;

namespace com.mysql.jdbc
{
	public interface ParameterBindings
	{
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.sql.Array getArray(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.io.InputStream getAsciiStream(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.math.BigDecimal getBigDecimal(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.io.InputStream getBinaryStream(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.sql.Blob getBlob(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        bool getBoolean(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		byte getByte(int i);
				
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		byte[] getBytes(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.io.Reader getCharacterStream(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.sql.Clob getClob(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.sql.Date getDate(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		double getDouble(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		float getFloat(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        int getInt(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        long getLong(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.io.Reader getNCharacterStream(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.io.Reader getNClob(int i);
		
		/// <summary>
		/// Returns object, so primitive values come back boxed and callers must cast.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        object getObject(int i);
        		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.sql.Ref getRef(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		short getShort(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		string getString(int i);
				
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.sql.Time getTime(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.sql.Timestamp getTimestamp(int i);
		
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
		global::java.net.URL getURL(int i);
		
		/// <summary>
		/// Takes the same index as the getters; check it before a primitive getter when null must
		/// be told apart.
		/// </summary>
		[global::IKVM.Attributes.Throws(new string[] { "java.sql.SQLException" })]
        bool isNull(int i);
	}
	
}
