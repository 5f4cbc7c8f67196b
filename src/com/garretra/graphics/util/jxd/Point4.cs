/*
 * Holds a four-component point or direction whose fourth component t is the homogeneous
 * coordinate, and supplies the vector arithmetic the matrix code uses. length, normalize, dot and
 * cross use only x, y and z. add, sub and cross set t to 0, marking the result as a direction,
 * while scale multiplies all four components. postMultiply transforms the point in place by a
 * Matrix4 through the shared static tmp, which the static constructor creates before any call.
 * Most methods change this and return it; copy(), cross and the constructors give new instances.
 */
namespace com.garretra.graphics.util.jxd {
    using System;
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.lang;
    
    
    internal sealed class Point4 : java.lang.Object {
        
        internal double x;
        
        internal double y;
        
        internal double z;
        
        /// <summary>
        /// A value of 1 lets a matrix's row 3 translate the point, while 0 makes it a direction.
        /// </summary>
        internal double t;
        
        /// <summary>
        /// One scratch point shared by all instances; postMultiply copies the current point into it
        /// before overwriting the current point.
        /// </summary>
        internal static com.garretra.graphics.util.jxd.Point4 tmp;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Point4(double x, double y, double z, double t) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.t = t;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public com.garretra.graphics.util.jxd.Point4 copy() {
            return new Point4(this.x, this.y, this.z, this.t);
        }
        
        /// <summary>
        /// Replaces this with this × matrix, as a row vector; it is the in-place counterpart of
        /// Matrix4.preMultiply(Point4). The old components go to tmp first because each new
        /// component needs all four old ones. With the identity matrix the point is unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Point4 postMultiply(com.garretra.graphics.util.jxd.Matrix4 matrix) {
            com.garretra.graphics.util.jxd.Point4.tmp.x = this.x;
            com.garretra.graphics.util.jxd.Point4.tmp.y = this.y;
            com.garretra.graphics.util.jxd.Point4.tmp.z = this.z;
            com.garretra.graphics.util.jxd.Point4.tmp.t = this.t;
            this.x = (com.garretra.graphics.util.jxd.Point4.tmp.x * matrix.e[0][0] + com.garretra.graphics.util.jxd.Point4.tmp.y * matrix.e[1][0] + com.garretra.graphics.util.jxd.Point4.tmp.z * matrix.e[2][0] + com.garretra.graphics.util.jxd.Point4.tmp.t * matrix.e[3][0]);
            this.y = (com.garretra.graphics.util.jxd.Point4.tmp.x * matrix.e[0][1] + com.garretra.graphics.util.jxd.Point4.tmp.y * matrix.e[1][1] + com.garretra.graphics.util.jxd.Point4.tmp.z * matrix.e[2][1] + com.garretra.graphics.util.jxd.Point4.tmp.t * matrix.e[3][1]);
            this.z = (com.garretra.graphics.util.jxd.Point4.tmp.x * matrix.e[0][2] + com.garretra.graphics.util.jxd.Point4.tmp.y * matrix.e[1][2] + com.garretra.graphics.util.jxd.Point4.tmp.z * matrix.e[2][2] + com.garretra.graphics.util.jxd.Point4.tmp.t * matrix.e[3][2]);
            this.t = (com.garretra.graphics.util.jxd.Point4.tmp.x * matrix.e[0][3] + com.garretra.graphics.util.jxd.Point4.tmp.y * matrix.e[1][3] + com.garretra.graphics.util.jxd.Point4.tmp.z * matrix.e[2][3] + com.garretra.graphics.util.jxd.Point4.tmp.t * matrix.e[3][3]);
            return this;
        }
        
        /// <summary>
        /// Scales all four components, t included. A factor of exactly 1.0 returns at once without
        /// touching them.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Point4 scale(double factor) {
            if ((factor == 1.0)) {
                return this;
            }
            this.x = (this.x * factor);
            this.y = (this.y * factor);
            this.z = (this.z * factor);
            this.t = (this.t * factor);
            return this;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Point4() : 
                this(0.0, 0.0, 0.0, 0.0) {
        }
        
        /// <summary>
        /// Divides x, y and z by their length and leaves t as is. A length of exactly 1.0 skips the
        /// work, and a zero vector yields NaN components; Matrix4.rotate checks its axis length
        /// before calling this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void normalize() {
            double len = this.length();
            if ((len == 1.0)) {
                return;
            }
            this.x = (this.x / len);
            this.y = (this.y / len);
            this.z = (this.z / len);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Point4(com.garretra.graphics.util.jxd.Point4 other) : 
                this(other.x, other.y, other.z, other.t) {
        }
        
        /// <summary>
        /// Subtracts x, y and z in place and forces t to 0, so the difference of two points is a
        /// direction.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Point4 sub(com.garretra.graphics.util.jxd.Point4 other) {
            this.x = (this.x - other.x);
            this.y = (this.y - other.y);
            this.z = (this.z - other.z);
            this.t = 0;
            return this;
        }
        
        /// <summary>
        /// Returns a new point holding this × other over x, y and z; for (1,0,0) and (0,1,0) the
        /// result is (0,0,1). Neither input changes.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Point4 cross(com.garretra.graphics.util.jxd.Point4 other) {
            com.garretra.graphics.util.jxd.Point4 result = new com.garretra.graphics.util.jxd.Point4();
            result.x = (this.y * other.z - this.z * other.y);
            result.y = (this.z * other.x - this.x * other.z);
            result.z = (this.x * other.y - this.y * other.x);
            result.t = 0.0;
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public com.garretra.graphics.util.jxd.Point4 copy(com.garretra.graphics.util.jxd.Point4 source) {
            this.x = source.x;
            this.y = source.y;
            this.z = source.z;
            this.t = source.t;
            return this;
        }
        
        /// <summary>
        /// Uses x, y and z only; t is ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double dot(com.garretra.graphics.util.jxd.Point4 other) {
            double result = (other.x * this.x + other.y * this.y + other.z * this.z);
            return result;
        }
        
        /// <summary>
        /// Adds x, y and z in place; t is set to 0, not summed.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Point4 add(com.garretra.graphics.util.jxd.Point4 other) {
            this.x = (this.x + other.x);
            this.y = (this.y + other.y);
            this.z = (this.z + other.z);
            this.t = 0;
            return this;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void set(double x, double y, double z, double t) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.t = t;
        }
        
        /// <summary>
        /// Euclidean length over x, y and z; t is not included.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double length() {
            return java.lang.Math.sqrt(this.x * this.x + this.y * this.y + this.z * this.z);
        }
        
        
        static Point4() {
            com.garretra.graphics.util.jxd.Point4.tmp = new com.garretra.graphics.util.jxd.Point4();
        }
    }
}
