/*
 * Stores a 4x4 transform as e[row][col] and applies it to Point4 values treated as row vectors, so
 * a point's new x is x*e[0][0]+y*e[1][0]+z*e[2][0]+t*e[3][0]. Most operations change this and
 * return it for chaining. rotate and translate compose a new transform in front of the current one
 * through preMultiply, so the last call made is the first one applied to a point. inverse builds a
 * separate matrix from cofactors, their transpose and det without touching this. rotate builds its
 * 3x3 rotation with Matrix3 and a normalized Point4 axis.
 */
namespace com.garretra.graphics.util.jxd {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.lang;
    
    
    internal sealed class Matrix4 : java.lang.Object {
        
        /// <summary>
        /// Point code reads these entries as row-vector coefficients, so row 3 holds the
        /// translation terms that a point's t multiplies.
        /// </summary>
        protected internal double[][] e;
        
        /// <summary>
        /// Multiplier that converts degrees to radians; rotate uses it.
        /// </summary>
        internal const double DEG2RAD = 0.01745329252;
        
        /// <summary>
        /// Scratch column used only by preMultiply(Matrix4).
        /// </summary>
        private double[] t;
        
        /// <summary>
        /// cofactors returns a fresh matrix and transpose flips that one in place, so this matrix
        /// is left unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private com.garretra.graphics.util.jxd.Matrix4 adjoint() {
            return this.cofactors().transpose();
        }
        
        /// <summary>
        /// Laplace expansion along row 0: each cofactorN is the signed 3x3 minor of e[0][N], the
        /// same value cofactors() stores in e[0][N]. For the identity, cofactor0 is 1 and the
        /// others are 0, giving 1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal double det() {
            double cofactor0 = (this.e[1][1] * (this.e[2][2] * this.e[3][3] - this.e[2][3] * this.e[3][2]) - this.e[1][2] * (this.e[2][1] * this.e[3][3] - this.e[2][3] * this.e[3][1]) + this.e[1][3] * (this.e[2][1] * this.e[3][2] - this.e[2][2] * this.e[3][1]));
            double cofactor1 = (-this.e[1][0] * (this.e[2][2] * this.e[3][3] - this.e[2][3] * this.e[3][2]) + this.e[1][2] * (this.e[2][0] * this.e[3][3] - this.e[2][3] * this.e[3][0]) - this.e[1][3] * (this.e[2][0] * this.e[3][2] - this.e[2][2] * this.e[3][0]));
            double cofactor2 = (this.e[1][0] * (this.e[2][1] * this.e[3][3] - this.e[2][3] * this.e[3][1]) - this.e[1][1] * (this.e[2][0] * this.e[3][3] - this.e[2][3] * this.e[3][0]) + this.e[1][3] * (this.e[2][0] * this.e[3][1] - this.e[2][1] * this.e[3][0]));
            double cofactor3 = (-this.e[1][0] * (this.e[2][1] * this.e[3][2] - this.e[2][2] * this.e[3][1]) + this.e[1][1] * (this.e[2][0] * this.e[3][2] - this.e[2][2] * this.e[3][0]) - this.e[1][2] * (this.e[2][0] * this.e[3][1] - this.e[2][1] * this.e[3][0]));
            return this.e[0][0] * cofactor0 + this.e[0][1] * cofactor1 + this.e[0][2] * cofactor2 + this.e[0][3] * cofactor3;
        }
        
        /// <summary>
        /// Multiplies all 16 entries in place, including row 3 and column 3; inverse uses it to
        /// divide the adjugate by the determinant.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 scale(double factor) {
            int row = 0;
            do {
                int col = 0;
                do {
                    this.e[row][col] = this.e[row][col] * factor;
                    col++;
                }
                while (col < 4);
                row++;
            }
            while (row < 4);
            return this;
        }
        
        /// <summary>
        /// The arguments go column by column, so the 1.0s land on e[0][0], e[1][1], e[2][2] and
        /// e[3][3].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix4() : 
                this(1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 0.0, 1.0) {
        }
        
        /// <summary>
        /// Arguments are taken column by column: m00, m10, m20, m30 fill column 0, the next four
        /// fill column 1, and so on, so the second argument ends up in e[1][0]. The sixteen-double
        /// set uses the same order.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix4(double m00, double m10, double m20, double m30, double m01, double m11, double m21, double m31, double m02, double m12, double m22, double m32, double m03, double m13, double m23, double m33) {
            this.t = new double[4];
            this.e = new double[4][];
            this.e[0] = new double[4];
            this.e[1] = new double[4];
            this.e[2] = new double[4];
            this.e[3] = new double[4];
            this.e[0][0] = m00;
            this.e[0][1] = m01;
            this.e[0][2] = m02;
            this.e[0][3] = m03;
            this.e[1][0] = m10;
            this.e[1][1] = m11;
            this.e[1][2] = m12;
            this.e[1][3] = m13;
            this.e[2][0] = m20;
            this.e[2][1] = m21;
            this.e[2][2] = m22;
            this.e[2][3] = m23;
            this.e[3][0] = m30;
            this.e[3][1] = m31;
            this.e[3][2] = m32;
            this.e[3][3] = m33;
        }
        
        /// <summary>
        /// Replaces this with other × this, one column at a time: the column is saved in t, then
        /// each entry becomes the dot product of other's row with that saved column. Without t,
        /// entries already rewritten in the column would feed the later sums.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 preMultiply(com.garretra.graphics.util.jxd.Matrix4 other) {
            int col = 0;
            do {
                this.t[0] = this.e[0][col];
                this.t[1] = this.e[1][col];
                this.t[2] = this.e[2][col];
                this.t[3] = this.e[3][col];
                int row = 0;
                do {
                    this.e[row][col] = 0.0;
                    int k = 0;
                    do {
                        this.e[row][col] = this.e[row][col] + other.e[row][k] * this.t[k];
                        k++;
                    }
                    while (k < 4);
                    row++;
                }
                while (row < 4);
                col++;
            }
            while (col < 4);
            return this;
        }
        
        /// <summary>
        /// Returns a new matrix whose e[i][j] is the signed 3x3 minor of this.e[i][j] (row i and
        /// column j removed, sign (-1)^(i+j)); this is only read. The identity that result starts
        /// with is fully overwritten.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private com.garretra.graphics.util.jxd.Matrix4 cofactors() {
            com.garretra.graphics.util.jxd.Matrix4 result = new com.garretra.graphics.util.jxd.Matrix4();
            result.e[0][0] = (this.e[1][1] * (this.e[2][2] * this.e[3][3] - this.e[2][3] * this.e[3][2]) - this.e[1][2] * (this.e[2][1] * this.e[3][3] - this.e[2][3] * this.e[3][1]) + this.e[1][3] * (this.e[2][1] * this.e[3][2] - this.e[2][2] * this.e[3][1]));
            result.e[0][1] = (-this.e[1][0] * (this.e[2][2] * this.e[3][3] - this.e[2][3] * this.e[3][2]) + this.e[1][2] * (this.e[2][0] * this.e[3][3] - this.e[2][3] * this.e[3][0]) - this.e[1][3] * (this.e[2][0] * this.e[3][2] - this.e[2][2] * this.e[3][0]));
            result.e[0][2] = (this.e[1][0] * (this.e[2][1] * this.e[3][3] - this.e[2][3] * this.e[3][1]) - this.e[1][1] * (this.e[2][0] * this.e[3][3] - this.e[2][3] * this.e[3][0]) + this.e[1][3] * (this.e[2][0] * this.e[3][1] - this.e[2][1] * this.e[3][0]));
            result.e[0][3] = (-this.e[1][0] * (this.e[2][1] * this.e[3][2] - this.e[2][2] * this.e[3][1]) + this.e[1][1] * (this.e[2][0] * this.e[3][2] - this.e[2][2] * this.e[3][0]) - this.e[1][2] * (this.e[2][0] * this.e[3][1] - this.e[2][1] * this.e[3][0]));
            result.e[1][0] = (-this.e[0][1] * (this.e[2][2] * this.e[3][3] - this.e[2][3] * this.e[3][2]) + this.e[0][2] * (this.e[2][1] * this.e[3][3] - this.e[2][3] * this.e[3][1]) - this.e[0][3] * (this.e[2][1] * this.e[3][2] - this.e[2][2] * this.e[3][1]));
            result.e[1][1] = (this.e[0][0] * (this.e[2][2] * this.e[3][3] - this.e[2][3] * this.e[3][2]) - this.e[0][2] * (this.e[2][0] * this.e[3][3] - this.e[2][3] * this.e[3][0]) + this.e[0][3] * (this.e[2][0] * this.e[3][2] - this.e[2][2] * this.e[3][0]));
            result.e[1][2] = (-this.e[0][0] * (this.e[2][1] * this.e[3][3] - this.e[2][3] * this.e[3][1]) + this.e[0][1] * (this.e[2][0] * this.e[3][3] - this.e[2][3] * this.e[3][0]) - this.e[0][3] * (this.e[2][0] * this.e[3][1] - this.e[2][1] * this.e[3][0]));
            result.e[1][3] = (this.e[0][0] * (this.e[2][1] * this.e[3][2] - this.e[2][2] * this.e[3][1]) - this.e[0][1] * (this.e[2][0] * this.e[3][2] - this.e[2][2] * this.e[3][0]) + this.e[0][2] * (this.e[2][0] * this.e[3][1] - this.e[2][1] * this.e[3][0]));
            result.e[2][0] = (this.e[0][1] * (this.e[1][2] * this.e[3][3] - this.e[1][3] * this.e[3][2]) - this.e[0][2] * (this.e[1][1] * this.e[3][3] - this.e[1][3] * this.e[3][1]) + this.e[0][3] * (this.e[1][1] * this.e[3][2] - this.e[1][2] * this.e[3][1]));
            result.e[2][1] = (-this.e[0][0] * (this.e[1][2] * this.e[3][3] - this.e[1][3] * this.e[3][2]) + this.e[0][2] * (this.e[1][0] * this.e[3][3] - this.e[1][3] * this.e[3][0]) - this.e[0][3] * (this.e[1][0] * this.e[3][2] - this.e[1][2] * this.e[3][0]));
            result.e[2][2] = (this.e[0][0] * (this.e[1][1] * this.e[3][3] - this.e[1][3] * this.e[3][1]) - this.e[0][1] * (this.e[1][0] * this.e[3][3] - this.e[1][3] * this.e[3][0]) + this.e[0][3] * (this.e[1][0] * this.e[3][1] - this.e[1][1] * this.e[3][0]));
            result.e[2][3] = (-this.e[0][0] * (this.e[1][1] * this.e[3][2] - this.e[1][2] * this.e[3][1]) + this.e[0][1] * (this.e[1][0] * this.e[3][2] - this.e[1][2] * this.e[3][0]) - this.e[0][2] * (this.e[1][0] * this.e[3][1] - this.e[1][1] * this.e[3][0]));
            result.e[3][0] = (-this.e[0][1] * (this.e[1][2] * this.e[2][3] - this.e[1][3] * this.e[2][2]) + this.e[0][2] * (this.e[1][1] * this.e[2][3] - this.e[1][3] * this.e[2][1]) - this.e[0][3] * (this.e[1][1] * this.e[2][2] - this.e[1][2] * this.e[2][1]));
            result.e[3][1] = (this.e[0][0] * (this.e[1][2] * this.e[2][3] - this.e[1][3] * this.e[2][2]) - this.e[0][2] * (this.e[1][0] * this.e[2][3] - this.e[1][3] * this.e[2][0]) + this.e[0][3] * (this.e[1][0] * this.e[2][2] - this.e[1][2] * this.e[2][0]));
            result.e[3][2] = (-this.e[0][0] * (this.e[1][1] * this.e[2][3] - this.e[1][3] * this.e[2][1]) + this.e[0][1] * (this.e[1][0] * this.e[2][3] - this.e[1][3] * this.e[2][0]) - this.e[0][3] * (this.e[1][0] * this.e[2][1] - this.e[1][1] * this.e[2][0]));
            result.e[3][3] = (this.e[0][0] * (this.e[1][1] * this.e[2][2] - this.e[1][2] * this.e[2][1]) - this.e[0][1] * (this.e[1][0] * this.e[2][2] - this.e[1][2] * this.e[2][0]) + this.e[0][2] * (this.e[1][0] * this.e[2][1] - this.e[1][1] * this.e[2][0]));
            return result;
        }
        
        /// <summary>
        /// Transposes in place. The inner loop starts at col = row, so each off-diagonal pair is
        /// swapped once; starting at 0 would swap every pair twice and leave the matrix as it was.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 transpose() {
            int row = 0;
            do {
                for (int col = row; (col < 4); col++) {
                    double swap = this.e[row][col];
                    this.e[row][col] = this.e[col][row];
                    this.e[col][row] = swap;
                }
                row++;
            }
            while (row < 4);
            return this;
        }
        
        /// <summary>
        /// Returns a new matrix, the adjugate divided by the determinant, and leaves this
        /// unchanged. The determinant is not checked: 1 / 0.0 is infinity in double arithmetic, so
        /// a singular matrix yields infinite or NaN entries rather than an exception. A determinant
        /// of 2 halves every adjugate entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 inverse() {
            com.garretra.graphics.util.jxd.Matrix4 adj = this.adjoint();
            double determinant = this.det();
            return adj.scale(1 / determinant);
        }
        
        /// <summary>
        /// Overwrites all 16 entries in the same column-by-column argument order as the constructor
        /// and returns this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 set(double m00, double m10, double m20, double m30, double m01, double m11, double m21, double m31, double m02, double m12, double m22, double m32, double m03, double m13, double m23, double m33) {
            this.e[0][0] = m00;
            this.e[0][1] = m01;
            this.e[0][2] = m02;
            this.e[0][3] = m03;
            this.e[1][0] = m10;
            this.e[1][1] = m11;
            this.e[1][2] = m12;
            this.e[1][3] = m13;
            this.e[2][0] = m20;
            this.e[2][1] = m21;
            this.e[2][2] = m22;
            this.e[2][3] = m23;
            this.e[3][0] = m30;
            this.e[3][1] = m31;
            this.e[3][2] = m32;
            this.e[3][3] = m33;
            return this;
        }
        
        /// <summary>
        /// Loads a flat array column by column: values[0..3] fill column 0, values[4..7] fill
        /// column 1, and so on, so values[1] goes to e[1][0]. Entries past index 15 are ignored.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 set(double[] values) {
            // An array that is too short leaves the matrix untouched and returns null instead of
            // this, so callers must check the result before chaining.
            if ((values.Length < 16)) {
                return null;
            }
            this.e[0][0] = values[0];
            this.e[1][0] = values[1];
            this.e[2][0] = values[2];
            this.e[3][0] = values[3];
            this.e[0][1] = values[4];
            this.e[1][1] = values[5];
            this.e[2][1] = values[6];
            this.e[3][1] = values[7];
            this.e[0][2] = values[8];
            this.e[1][2] = values[9];
            this.e[2][2] = values[10];
            this.e[3][2] = values[11];
            this.e[0][3] = values[12];
            this.e[1][3] = values[13];
            this.e[2][3] = values[14];
            this.e[3][3] = values[15];
            return this;
        }
        
        /// <summary>
        /// Sets one entry. An index outside 0..3 prints a message and ends the whole process with
        /// status 0 through java.lang.System.exit instead of throwing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void set(int row, int col, double value) {
            try {
                this.e[row][col] = value;
            }
            catch (global::System.IndexOutOfRangeException) {
                java.lang.System.@out.println("Invalid array index");
                java.lang.System.exit(0);
            }
        }
        
        /// <summary>
        /// Rotates by angle degrees about the axis (x, y, z), putting the rotation in front of this
        /// matrix, so points get the rotation before the existing transform. The axis need not be
        /// unit length.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 rotate(double x, double y, double z, double angle) {
            // A near-zero axis returns the matrix unchanged, so normalize never divides by zero.
            double lengthSquared = x * x + y * y + z * z;
            if ((lengthSquared < 1.4012984643248171E-45)) {
                return this;
            }
            com.garretra.graphics.util.jxd.Point4 axis = new com.garretra.graphics.util.jxd.Point4(x, y, z, 0.0);
            axis.normalize();
            // outer = a·aᵀ for the unit axis a: the part of a vector lying along the axis, which a
            // rotation keeps.
            com.garretra.graphics.util.jxd.Matrix3 outer = new com.garretra.graphics.util.jxd.Matrix3();
            outer.e[0][0] = axis.x * axis.x;
            outer.e[0][1] = axis.x * axis.y;
            outer.e[0][2] = axis.x * axis.z;
            outer.e[1][0] = axis.y * axis.x;
            outer.e[1][1] = axis.y * axis.y;
            outer.e[1][2] = axis.y * axis.z;
            outer.e[2][0] = axis.z * axis.x;
            outer.e[2][1] = axis.z * axis.y;
            outer.e[2][2] = axis.z * axis.z;
            // Builds R = cos·(I − aaᵀ) + aaᵀ + sin·K. The identity minus outer is scaled by the
            // cosine first, so outer can only be added back after that scaling.
            com.garretra.graphics.util.jxd.Matrix3 rotation = new com.garretra.graphics.util.jxd.Matrix3();
            rotation.sub(outer);
            double radians = angle * DEG2RAD;
            rotation.scale(java.lang.Math.cos(radians));
            double sine = java.lang.Math.sin(radians);
            // The arguments go column by column, so for axis (x, y, z) skew.e is [[0, z, -y], [-z,
            // 0, x], [y, -x, 0]], the layout that matches points multiplied as row vectors.
            com.garretra.graphics.util.jxd.Matrix3 skew = new com.garretra.graphics.util.jxd.Matrix3(0.0, -axis.z, axis.y, axis.z, 0.0, -axis.x, -axis.y, axis.x, 0.0);
            skew.scale(sine);
            // add returns this, so both sums accumulate into rotation. For axis (0, 0, 1) and 90
            // degrees, cos is about 0, giving rotation rows (0, 1, 0), (-1, 0, 0), (0, 0, 1),
            // which send the point (1, 0, 0) to (0, 1, 0).
            rotation.add(outer).add(skew);
            // A 4x4 identity with its upper-left 3x3 replaced, so row and column 3 stay (0, 0, 0,
            // 1) and the rotation adds no translation.
            com.garretra.graphics.util.jxd.Matrix4 result = new com.garretra.graphics.util.jxd.Matrix4();
            int row = 0;
            do {
                int col = 0;
                do {
                    result.e[row][col] = rotation.e[row][col];
                    col++;
                }
                while (col < 3);
                row++;
            }
            while (row < 3);
            this.preMultiply(result);
            return this;
        }
        
        /// <summary>
        /// Same as preMultiply by a matrix that is the identity except for row 3 = (x, y, z, 1):
        /// rows 0–2 stay, and row 3 gains x·row0 + y·row1 + z·row2. On the identity this just puts
        /// (x, y, z) in e[3][0..2].
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 translate(double x, double y, double z) {
            this.e[3][0] = this.e[3][0] + (this.e[0][0] * x + this.e[1][0] * y + this.e[2][0] * z);
            this.e[3][1] = this.e[3][1] + (this.e[0][1] * x + this.e[1][1] * y + this.e[2][1] * z);
            this.e[3][2] = this.e[3][2] + (this.e[0][2] * x + this.e[1][2] * y + this.e[2][2] * z);
            this.e[3][3] = this.e[3][3] + (this.e[0][3] * x + this.e[1][3] * y + this.e[2][3] * z);
            return this;
        }
        
        /// <summary>
        /// Returns a separate matrix with the same entries; its rows are fresh arrays, so later
        /// changes to either matrix do not affect the other.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 copy() {
            com.garretra.graphics.util.jxd.Matrix4 result = new com.garretra.graphics.util.jxd.Matrix4();
            int row = 0;
            do {
                int col = 0;
                do {
                    result.e[row][col] = this.e[row][col];
                    col++;
                }
                while (col < 4);
                row++;
            }
            while (row < 4);
            return result;
        }
        
        /// <summary>
        /// Overwrites this with the entries of source and returns this; source is only read.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 copy(com.garretra.graphics.util.jxd.Matrix4 source) {
            int row = 0;
            do {
                int col = 0;
                do {
                    this.e[row][col] = source.e[row][col];
                    col++;
                }
                while (col < 4);
                row++;
            }
            while (row < 4);
            return this;
        }
        
        /// <summary>
        /// Returns a new point equal to point × this, with point as a row vector; the argument is
        /// not changed. With t = 0 the row-3 terms drop out, so directions are not translated.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Point4 preMultiply(com.garretra.graphics.util.jxd.Point4 point) {
            com.garretra.graphics.util.jxd.Point4 result = new com.garretra.graphics.util.jxd.Point4();
            result.x = (point.x * this.e[0][0] + point.y * this.e[1][0] + point.z * this.e[2][0] + point.t * this.e[3][0]);
            result.y = (point.x * this.e[0][1] + point.y * this.e[1][1] + point.z * this.e[2][1] + point.t * this.e[3][1]);
            result.z = (point.x * this.e[0][2] + point.y * this.e[1][2] + point.z * this.e[2][2] + point.t * this.e[3][2]);
            result.t = (point.x * this.e[0][3] + point.y * this.e[1][3] + point.z * this.e[2][3] + point.t * this.e[3][3]);
            return result;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void setIdentity() {
            this.e[0][0] = 1;
            this.e[0][1] = 0;
            this.e[0][2] = 0;
            this.e[0][3] = 0;
            this.e[1][0] = 0;
            this.e[1][1] = 1;
            this.e[1][2] = 0;
            this.e[1][3] = 0;
            this.e[2][0] = 0;
            this.e[2][1] = 0;
            this.e[2][2] = 1;
            this.e[2][3] = 0;
            this.e[3][0] = 0;
            this.e[3][1] = 0;
            this.e[3][2] = 0;
            this.e[3][3] = 1;
        }
        
        /// <summary>
        /// Multiplies rows 0, 1 and 2 by sx, sy and sz, like premultiplying by diag(sx, sy, sz, 1),
        /// but only in columns 0–2: column 3 of those rows and all of row 3 keep their values. For
        /// example, sx = 2 on the identity gives e[0][0] = 2.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal com.garretra.graphics.util.jxd.Matrix4 scale(double sx, double sy, double sz) {
            int col = 0;
            do {
                this.e[0][col] = this.e[0][col] * sx;
                this.e[1][col] = this.e[1][col] * sy;
                this.e[2][col] = this.e[2][col] * sz;
                col++;
            }
            while (col < 3);
            return this;
        }
    }
}
