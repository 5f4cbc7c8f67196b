/*
 * Provides a mutable three-component float vector for visualization code. Vector arithmetic comes
 * in two kinds: add, scale and normalize overwrite the receiver's fields, while cross returns a
 * new vector. The static constructor builds three unit vectors, which the axis properties hand out
 * as shared instances. Binary serialization goes through a Java-compatible path that writes and
 * reads the instance's state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Security;
using IKVM.Attributes;
using IKVM.Runtime;
using Serializable = java.io.Serializable;


#pragma warning disable 109


namespace com.garretra.graphics.util.visualize
{
	[Implements(new string[] {"java.io.Serializable"})]
	[System.Serializable]
	public class Vec3f : java.lang.Object, Serializable.__Interface, System.Runtime.Serialization.ISerializable
	{
		// Java serialization version identifier, used to check that stored data and this class
		// match.
		internal const long serialVersionUID = -6494000240181181686L;

		// Shared unit vector (1,0,0) built by the static constructor; the xAxis property returns
		// this same object.
		internal static Vec3f xUnit;

		internal static Vec3f yUnit;

		internal static Vec3f zUnit;
		// Components are public and changed in place by add, scale and normalize.
		public float x;
		public float y;
		public float z;

		static Vec3f()
		{
			{
				com.garretra.graphics.util.visualize.Vec3f.xUnit = new com.garretra.graphics.util.visualize.Vec3f(((float)1.0F), ((float)0.0F), ((float)0.0F));
				com.garretra.graphics.util.visualize.Vec3f.yUnit = new com.garretra.graphics.util.visualize.Vec3f(((float)0.0F), ((float)1.0F), ((float)0.0F));
				com.garretra.graphics.util.visualize.Vec3f.zUnit = new com.garretra.graphics.util.visualize.Vec3f(((float)0.0F), ((float)0.0F), ((float)1.0F));
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vec3f(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vec3f(com.garretra.graphics.util.visualize.Vec3f v)
		{
			this.x = v.x;
			this.y = v.y;
			this.z = v.z;
		}

		// Adds component-wise into this vector; v itself is left unchanged.
		public virtual void add(com.garretra.graphics.util.visualize.Vec3f v)
		{
			this.x = ((float)(((float)(this.x + v.x))));
			this.y = ((float)(((float)(this.y + v.y))));
			this.z = ((float)(((float)(this.z + v.z))));
		}

		// Multiplies each component by f in place; f of 0 yields the zero vector.
		public virtual void scale(float f)
		{
			this.x = ((float)(((float)(this.x * f))));
			this.y = ((float)(((float)(this.y * f))));
			this.z = ((float)(((float)(this.z * f))));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void normalize()
		{
			float len = this.length();
			if (((float)len) != 0.0F)
			{
				this.x = ((float)(((float)(this.x / len))));
				this.y = ((float)(((float)(this.y / len))));
				this.z = ((float)(((float)(this.z / len))));
			}
		}

		// Leaves every component at its default of 0, giving the zero vector.
		[MethodImpl(MethodImplOptions.NoInlining)]
		public Vec3f()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual float length()
		{
			// Squared components are summed in float before the square root, so very large
			// components can overflow to infinity.
			float sumOfSquares = this.x * this.x + this.y * this.y + this.z * this.z;
			return (float)java.lang.Math.sqrt(sumOfSquares);
		}

		public virtual float dot(com.garretra.graphics.util.visualize.Vec3f v)
		{
			// For example (1,2,3)·(4,5,6) = 4+10+18 = 32.
			float d = ((float)(float)((((float)(((float)((((float)(this.x * v.x))) + ((float)(this.y * v.y))))) + ((float)(this.z * v.z))))));
			return ((float)(d));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string toString()
		{
			// Produces the components separated by single spaces, e.g. "1.0 0.0 0.0".
			return new java.lang.StringBuffer().append(this.x).append(" ").append(this.y).append(" ").append(this.z).toString();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual float angle(com.garretra.graphics.util.visualize.Vec3f v)
		{
			float len1 = this.length();
			float len2 = v.length();
			float angle;
			// A zero-length vector has no direction, so the angle is reported as 0 instead of
			// dividing by zero.
			if (((float)len1) == 0.0F || ((float)len2) == 0.0F)
			{
				angle = ((float)0.0F);
			}
			else
			{
				// Float rounding can push this ratio slightly past 1 or -1, so it is clamped to
				// that range before acos for nearly parallel or opposite vectors.
				float cosine = this.dot(v) / (len1 * len2);
				cosine = System.Math.Clamp(cosine, -1.0F, 1.0F);
				angle = (float)java.lang.Math.acos(cosine);
			}
			return ((float)(angle));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual com.garretra.graphics.util.visualize.Vec3f cross(com.garretra.graphics.util.visualize.Vec3f v)
		{
			com.garretra.graphics.util.visualize.Vec3f r = new com.garretra.graphics.util.visualize.Vec3f(((float)(((float)(((float)(this.y * v.z)) - ((float)(this.z * v.y)))))), ((float)(((float)(((float)(this.z * v.x)) - ((float)(this.x * v.z)))))), ((float)(((float)(((float)(this.x * v.y)) - ((float)(this.y * v.x)))))));
			return r;
		}

		[SpecialName]
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static void clinit()
		{
		}

		[HideFromJava]
		public static implicit operator java.io.Serializable(com.garretra.graphics.util.visualize.Vec3f value)
		{
			return global::java.io.Serializable.Cast(value);
		}

		[Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static com.garretra.graphics.util.visualize.Vec3f xAxis
		{
			[HideFromJava]
			get
			{
				return com.garretra.graphics.util.visualize.Vec3f.xUnit;
			}
		}

		[Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static com.garretra.graphics.util.visualize.Vec3f yAxis
		{
			[HideFromJava]
			get
			{
				return com.garretra.graphics.util.visualize.Vec3f.yUnit;
			}
		}

		[Modifiers(IKVM.Attributes.Modifiers.Public | IKVM.Attributes.Modifiers.Static | IKVM.Attributes.Modifiers.Final)]
		public static com.garretra.graphics.util.visualize.Vec3f zAxis
		{
			[HideFromJava]
			get
			{
				return com.garretra.graphics.util.visualize.Vec3f.zUnit;
			}
		}

		[SecurityCritical]
		[HideFromJava]
		protected virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.writeObject(this, info);
		}

		void ISerializable.GetObjectData(SerializationInfo p0, StreamingContext p1)
		{
			this.GetObjectData(p0, p1);
		}

		[HideFromJava]
		protected Vec3f(SerializationInfo info, StreamingContext context)
		{
			global::ikvm.@internal.Serialization.readObject(this, info);
		}
	}
}
