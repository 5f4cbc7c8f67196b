/*
 * Holds a 3x3 matrix of doubles as rows of e and changes it in place. add, sub and scale each walk
 * all nine entries and return this, so calls can be chained, as Matrix4.rotate does. The default
 * constructor builds the identity.
 */
namespace com.garretra.graphics.util.jxd {
    using System.Runtime.CompilerServices;
    using IKVM.Attributes;
    using IKVM.Runtime;
    using java.lang;
    
    
    internal sealed class Matrix3 : java.lang.Object {
        
        /// <summary>
        /// Entries are indexed e[row][col], and each of the three rows is its own array of length
        /// 3.
        /// </summary>
        internal double[][] e;
        
        internal double[] t;
        
        /// <summary>
        /// Arguments are taken column by column: the first three fill column 0 (e[0][0], e[1][0],
        /// e[2][0]), the next three fill column 1 and the last three fill column 2. For example,
        /// Matrix3(1,2,3, 4,5,6, 7,8,9) sets e[1][0]=2 and e[0][1]=4.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix3(double m00, double m10, double m20, double m01, double m11, double m21, double m02, double m12, double m22) {
            this.t = new double[3];
            this.e = new double[3][];
            this.e[0] = new double[3];
            this.e[1] = new double[3];
            this.e[2] = new double[3];
            this.e[0][0] = m00;
            this.e[0][1] = m01;
            this.e[0][2] = m02;
            this.e[1][0] = m10;
            this.e[1][1] = m11;
            this.e[1][2] = m12;
            this.e[2][0] = m20;
            this.e[2][1] = m21;
            this.e[2][2] = m22;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix3() : 
                this(1.0, 0.0, 0.0, 0.0, 1.0, 0.0, 0.0, 0.0, 1.0) {
        }
        
        /// <summary>
        /// Adds other into this entry by entry and only reads other; passing this itself doubles
        /// every entry.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix3 add(com.garretra.graphics.util.jxd.Matrix3 other) {
            int row = 0;
            do {
                int col = 0;
                do {
                    this.e[row][col] = this.e[row][col] + other.e[row][col];
                    col++;
                }
                while (col < 3);
                row++;
            }
            while (row < 3);
            return this;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix3 sub(com.garretra.graphics.util.jxd.Matrix3 other) {
            int row = 0;
            do {
                int col = 0;
                do {
                    this.e[row][col] = this.e[row][col] - other.e[row][col];
                    col++;
                }
                while (col < 3);
                row++;
            }
            while (row < 3);
            return this;
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Matrix3 scale(double factor) {
            int row = 0;
            do {
                int col = 0;
                do {
                    this.e[row][col] = this.e[row][col] * factor;
                    col++;
                }
                while (col < 3);
                row++;
            }
            while (row < 3);
            return this;
        }
    }
}
