/*
 * Defines a fixed set of 29 named values, "_BLANK_", "_", "." and the letters "A" to "Z", numbered
 * 0 to 28. They can be looked up by number or name, listed, and written to or read from an object
 * stream as an int. Each instance is created once in the static constructor and linked into a
 * single chain headed by first. The lookups, the index and the listing walk that chain through
 * base-class helpers or getNext. Each new instance is pushed onto the front of the chain, so the
 * creation order in the static constructor decides the chain order.
 */
namespace com.garretra
{
    using global::com.garretra.util;
    using global::java.io;
    using global::IKVM.Attributes;

    [global::IKVM.Attributes.Implements(new string[] {
        "com.garretra.util.Countable"
    })]
    public sealed class MissingValues : global::com.garretra.util.Enum, Countable
    {

        private static global::com.garretra.MissingValues[] enums;

        // Head of the chain of all instances. After the static constructor finishes it holds
        // "_BLANK_" (value 0), because that instance is created last and each constructor call
        // pushes onto the front.
        private static global::com.garretra.MissingValues first;

        // Number of instances. count returns the same 29 as a literal, and getEnums and the static
        // constructor size their arrays with 29 written out, so adding a value means updating each
        // of these.
        public const int zg = 29;

        // Backing fields for the public properties below. The field names do not follow the
        // values: zh holds "Z" (28) and aak holds "_BLANK_" (0), so read the static constructor
        // for the pairing.
        internal static global::com.garretra.MissingValues zh;

        internal static global::com.garretra.MissingValues zi;

        internal static global::com.garretra.MissingValues zj;

        internal static global::com.garretra.MissingValues zk;

        internal static global::com.garretra.MissingValues zl;

        internal static global::com.garretra.MissingValues zm;

        internal static global::com.garretra.MissingValues zn;

        internal static global::com.garretra.MissingValues zp;

        internal static global::com.garretra.MissingValues zq;

        internal static global::com.garretra.MissingValues zr;

        internal static global::com.garretra.MissingValues zs;

        internal static global::com.garretra.MissingValues zt;

        internal static global::com.garretra.MissingValues zu;

        internal static global::com.garretra.MissingValues zv;

        internal static global::com.garretra.MissingValues zw;

        internal static global::com.garretra.MissingValues zx;

        internal static global::com.garretra.MissingValues zy;

        internal static global::com.garretra.MissingValues zz;

        internal static global::com.garretra.MissingValues aaa;

        internal static global::com.garretra.MissingValues aab;

        internal static global::com.garretra.MissingValues aac;

        internal static global::com.garretra.MissingValues aad;

        internal static global::com.garretra.MissingValues aae;

        internal static global::com.garretra.MissingValues aaf;

        internal static global::com.garretra.MissingValues aag;

        internal static global::com.garretra.MissingValues aah;

        internal static global::com.garretra.MissingValues aai;

        internal static global::com.garretra.MissingValues aaj;

        internal static global::com.garretra.MissingValues aak;

        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::System.Runtime.CompilerServices.SpecialName]
        public static void aal()
        {
        }

        // Private and called only from the static constructor, so each value exists exactly once.
        // It passes name and value to the base class, then prepends this instance to the chain.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [global::IKVM.Attributes.LineNumberTable(new byte[] {
            123,
            170,
            107,
            230,
            58
        })]
        private MissingValues(string name, int value) : base(name, value)
        {
            // The order matters: next must take the old head before first is overwritten, or the
            // instance would point at itself and the chain would loop.
            this.next = global::com.garretra.MissingValues.first;
            global::com.garretra.MissingValues.first = this;
        }

        // Finds the instance for number i by handing the chain head to a base-class helper. read
        // treats a null result as an unknown number and throws.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(97)]
        public static global::com.garretra.MissingValues getEnum(int i)
        {


            return (global::com.garretra.MissingValues)global::com.garretra.util.Enum.getEnum(i, global::com.garretra.MissingValues.first);

        }

        // Returns the chain head, which after static initialization is "_BLANK_". Following
        // getNext from it visits values 0, 1, 2 up to 28 in that order.
        public static global::com.garretra.MissingValues getFirst()
        {
            return global::com.garretra.MissingValues.first;
        }

        // Builds every instance in descending value order, "Z" (28) first and "_BLANK_" (0) last.
        // Because the constructor prepends, the finished chain runs upward: first is value 0, its
        // next is value 1, and so on up to 28, whose next is null. Reordering these lines reorders
        // the chain and so the slots getEnums fills.
        [LineNumberTable(new byte[] {
            159,
            171,
            236,
            70,
            230,
            160,
            156,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            241,
            70,
            240,
            70,
            240,
            70,
            240,
            70,
            240,
            70,
            240,
            70,
            240,
            70,
            240,
            70,
            240,
            70,
            240,
            158,
            179
        })]
        static MissingValues()
        {
            global::com.garretra.MissingValues[] instance;
            instance = new global::com.garretra.MissingValues[29];
            global::com.garretra.MissingValues.enums = instance;
            // Set to null before any constructor runs so the first instance created, "Z", gets a
            // null next and ends the chain.
            global::com.garretra.MissingValues.first = null;
            global::com.garretra.MissingValues.zh = new global::com.garretra.MissingValues("Z", 28);
            global::com.garretra.MissingValues.zi = new global::com.garretra.MissingValues("Y", 27);
            global::com.garretra.MissingValues.zj = new global::com.garretra.MissingValues("X", 26);
            global::com.garretra.MissingValues.zk = new global::com.garretra.MissingValues("W", 25);
            global::com.garretra.MissingValues.zl = new global::com.garretra.MissingValues("V", 24);
            global::com.garretra.MissingValues.zm = new global::com.garretra.MissingValues("U", 23);
            global::com.garretra.MissingValues.zn = new global::com.garretra.MissingValues("T", 22);
            global::com.garretra.MissingValues.zp = new global::com.garretra.MissingValues("S", 21);
            global::com.garretra.MissingValues.zq = new global::com.garretra.MissingValues("R", 20);
            global::com.garretra.MissingValues.zr = new global::com.garretra.MissingValues("Q", 19);
            global::com.garretra.MissingValues.zs = new global::com.garretra.MissingValues("P", 18);
            global::com.garretra.MissingValues.zt = new global::com.garretra.MissingValues("O", 17);
            global::com.garretra.MissingValues.zu = new global::com.garretra.MissingValues("N", 16);
            global::com.garretra.MissingValues.zv = new global::com.garretra.MissingValues("M", 15);
            global::com.garretra.MissingValues.zw = new global::com.garretra.MissingValues("L", 14);
            global::com.garretra.MissingValues.zx = new global::com.garretra.MissingValues("K", 13);
            global::com.garretra.MissingValues.zy = new global::com.garretra.MissingValues("J", 12);
            global::com.garretra.MissingValues.zz = new global::com.garretra.MissingValues("I", 11);
            global::com.garretra.MissingValues.aaa = new global::com.garretra.MissingValues("H", 10);
            global::com.garretra.MissingValues.aab = new global::com.garretra.MissingValues("G", 9);
            global::com.garretra.MissingValues.aac = new global::com.garretra.MissingValues("F", 8);
            global::com.garretra.MissingValues.aad = new global::com.garretra.MissingValues("E", 7);
            global::com.garretra.MissingValues.aae = new global::com.garretra.MissingValues("D", 6);
            global::com.garretra.MissingValues.aaf = new global::com.garretra.MissingValues("C", 5);
            global::com.garretra.MissingValues.aag = new global::com.garretra.MissingValues("B", 4);
            global::com.garretra.MissingValues.aah = new global::com.garretra.MissingValues("A", 3);
            global::com.garretra.MissingValues.aai = new global::com.garretra.MissingValues(".", 2);
            global::com.garretra.MissingValues.aaj = new global::com.garretra.MissingValues("_", 1);
            global::com.garretra.MissingValues.aak = new global::com.garretra.MissingValues("_BLANK_", 0);
        }

        // Returns the same link as getNextEnum, cast to this type. It is null on the last
        // instance, "Z".
        [LineNumberTable(57)]
        public global::com.garretra.MissingValues getNext()
        {
           

            return (global::com.garretra.MissingValues)next;

        }

        // Fixed at 29, matching zg and the instances built in the static constructor.
        public int count()
        {
            
            return 29;
        }

        public override global::com.garretra.util.Enum getNextEnum()
        {
            return this.next;
        }

        // Delegates to the base helper with this instance and the chain head, so the result
        // depends on the chain order set up in the static constructor.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(77)]
        public override int getIndex()
        {

            return getIndex((global::com.garretra.util.Enum)this, global::com.garretra.MissingValues.first);

        }

        // Looks up by number through a base helper over the chain from first. getEnum uses a
        // different base helper for the same kind of argument.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(87)]
        public static global::com.garretra.MissingValues get(int i)
        {

            return (global::com.garretra.MissingValues)global::com.garretra.util.Enum.get(i, (global::com.garretra.util.Enum)global::com.garretra.MissingValues.first);
        }

        // Looks up by name, such as "." or "_BLANK_", through a base helper over the chain from
        // first.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(108)]
        public static global::com.garretra.MissingValues get(string str)
        {
            return (global::com.garretra.MissingValues)global::com.garretra.util.Enum.get(str, (global::com.garretra.util.Enum)global::com.garretra.MissingValues.first);
        }

        // Writes only the int value, so the stream holds a number from 0 to 28. Use read to turn
        // it back into the shared instance from the chain.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            72,
            14
        })]
        [global::IKVM.Attributes.Throws(new string[] {
            "java.io.IOException"
        })]
        public void write(ObjectOutputStream oos)
        {
            oos.writeInt(this.getValue());
        }

        // Reads one int and maps it back with getEnum. If getEnum returns null for that number,
        // read throws IOException with no message, so callers never receive null.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            86,
            103,
            103,
            99,
            107
        })]
        [global::IKVM.Attributes.Throws(new string[] {
            "java.io.IOException"
        })]
        public static global::com.garretra.MissingValues read(ObjectInputStream ois)
        {

            int i;
            i = ois.readInt();
            global::com.garretra.MissingValues enum_;

            enum_ = global::com.garretra.MissingValues.getEnum(i);
            if (enum_ == null)
            {
                throw new IOException();
            }
            return enum_;

        }

        // Copies the chain into a new 29-slot array in chain order, so slot i holds the instance
        // with value i; for example, slot 2 holds ".". Each call returns a fresh array, so callers
        // may change it without touching the chain. A 30th instance would make the last pass write
        // past the end of the array.
        [global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [LineNumberTable(new byte[] {
            108,
            104,
            102,
            100,
            40,
            138
        })]
        public static global::com.garretra.MissingValues[] getEnums()
        {
            global::com.garretra.MissingValues[] allValues;
            allValues = new global::com.garretra.MissingValues[29];
            global::com.garretra.MissingValues current;
            current = getFirst();
            int index;
            index = 0;
            // Stops at the null next of "Z". After a full walk, index is 29.
            while (current != null)
            {
                allValues[index] = current;
                index++;
                current = current.getNext();
            }
            return allValues;
        }

        // Returns the instance named "Z" (value 28). This property and the ones below only return
        // the fields set in the static constructor, and their getters are marked HideFromJava.
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues Z
        {
            [HideFromJava]
            get { return zh; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues Y
        {
            [HideFromJava]
            get { return zi; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues X
        {
            [HideFromJava]
            get { return zj; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues W
        {
            [HideFromJava]
            get { return zk; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues V
        {
            [HideFromJava]
            get { return zl; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues U
        {
            [HideFromJava]
            get { return zm; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues T
        {
            [HideFromJava]
            get { return zn; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues S
        {
            [HideFromJava]
            get { return zp; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues R
        {
            [HideFromJava]
            get { return zq; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues Q
        {
            [HideFromJava]
            get { return zr; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues P
        {
            [HideFromJava]
            get { return zs; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues O
        {
            [HideFromJava]
            get { return zt; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues N
        {
            [HideFromJava]
            get { return zu; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues M
        {
            [HideFromJava]
            get { return zv; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues L
        {
            [HideFromJava]
            get { return zw; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues K
        {
            [HideFromJava]
            get { return zx; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues J
        {
            [HideFromJava]
            get { return zy; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues I
        {
            [HideFromJava]
            get { return zz; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues H
        {
            [HideFromJava]
            get { return aaa; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues G
        {
            [HideFromJava]
            get { return aab; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues F
        {
            [HideFromJava]
            get { return aac; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues E
        {
            [HideFromJava]
            get { return aad; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues D
        {
            [HideFromJava]
            get { return aae; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues C
        {
            [HideFromJava]
            get { return aaf; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues B
        {
            [HideFromJava]
            get { return aag; }
        }

        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues A
        {
            [HideFromJava]
            get { return aah; }
        }

        // Returns the instance whose name is "." with value 2.
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues Dot
        {
            [HideFromJava]
            get { return aai; }
        }

        // The @ prefix lets _ serve as a property name. It returns the instance named "_" with
        // value 1.
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues @_
        {
            [HideFromJava]
            get { return aaj; }
        }

        // Returns the instance named "_BLANK_" with value 0, which is also the head of the chain.
        [Modifiers(Modifiers.Public | Modifiers.Static | Modifiers.Final)]
        public static global::com.garretra.MissingValues _BLANK_
        {
            [HideFromJava]
            get { return aak; }
        }
    }
}
