/*
 * Maps numeric values from a data range [vMin, vMax] linearly onto an output range [mappedMin,
 * mappedMax], clamping anything outside. The range is either fixed at construction and locked, or
 * starts invalid and grows as addValue sees values. getValues and getValueLabels split the same
 * range into intervals + 1 evenly spaced points for legends. String inputs are parsed to floats
 * and then go through the float overloads.
 */
using System.Runtime.CompilerServices;
using java.lang;
using java.text;
using java.util;

namespace com.garretra.graphics.util.visualize {
	internal class ContinuousMapper : Mapper {
		protected internal float vMin;

		protected internal float vMax;

		/// <summary>
		/// True until a range is known; while set, getMappedValue returns inputs unchanged and the
		/// next addValue seeds both bounds.
		/// </summary>
		protected internal bool vMinMaxInvalid;

		/// <summary>
		/// When set, addValue ignores input so the range given at construction is kept.
		/// </summary>
		protected internal bool vMinMaxLocked;

		protected internal float mappedMin;

		protected internal float mappedMax;

		protected internal int intervals;

		/// <summary>
		/// Class handles are looked up lazily on first use and cached for later type comparisons.
		/// </summary>
		private static Class doubleClass;

		private static Class floatClass;

		private static Class integerClass;

		[SpecialName]
		private static ikvm.@internal.CallerID callerId;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override float getMappedValue(string value) {
			Float number = new Float(FloatData.valueOf(value));
			// Input that parses to NaN maps to 0 rather than going through the range checks.
			if (number.isNaN()) {
				return 0f;
			}
			return getMappedValue(number.floatValue());
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ContinuousMapper(int intervals) : this(intervals, 0f, 1f) {
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ContinuousMapper(int intervals, float min, float max, float mappedMin, float mappedMax) {
			this.intervals = intervals;
			vMin = min;
			vMax = max;
			vMinMaxInvalid = false;
			vMinMaxLocked = true;
			this.mappedMin = mappedMin;
			this.mappedMax = mappedMax;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override object[] getValues(Class type) {
			object[] values = new object[intervals + 1];
			if (doubleClass == null) {
				doubleClass = classForName("java.lang.Double");
			}
			if (type == doubleClass) {
				double step = (float)((float)(vMax - vMin) / intervals);
				for (int i = 0; i <= intervals; i++) {
					values[i] = new Double(vMin + i * step);
				}
			} else {
				if (floatClass == null) {
					floatClass = classForName("java.lang.Float");
				}
				if (type == floatClass) {
					float step = (float)((float)(vMax - vMin) / intervals);
					int i = 0;
					while (i <= intervals) {
						values[i] = new Float((float)(vMin + (float)(i * step)));
						i++;
					}
				} else {
					if (integerClass == null) {
						integerClass = classForName("java.lang.Integer");
					}
					if (type == integerClass) {
						// The step is truncated to an int, e.g. vMin 0, vMax 10, intervals 4 gives
						// step 2 and values 0, 2, 4, 6, 8.
						int step = IKVM.Runtime.ByteCodeHelper.f2i((float)((float)(vMax - vMin) / intervals));
						int i = 0;
						while (i <= intervals) {
							values[i] = new Integer(IKVM.Runtime.ByteCodeHelper.f2i(vMin) + i * step);
							i++;
						}
					}
				}
			}
			return values;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override void addValue(string value) {
			addValue(FloatData.valueOf(value));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string[] getValueLabels() {
			string[] labels = new string[intervals + 1];
			float step = (float)((float)(vMax - vMin) / intervals);
			float current = vMin;
			NumberFormat format = NumberFormat.getNumberInstance(Locale.getDefault());
			format.setGroupingUsed(false);
			int i = 0;
			while (i <= intervals) {
				labels[i] = format.format((double)current);
				i++;
				current = (float)(current + step);
			}
			return labels;
		}

		protected internal override int getIntervalCount() {
			return intervals;
		}

		/// <summary>
		/// Example: vMin 0, vMax 10, mapped 0 to 1, value 2.5 gives ratio 0.25 and result 0.25.
		/// </summary>
		protected internal virtual float getMappedValue(float value) {
			if (vMinMaxInvalid) {
				return value;
			}
			if (value <= vMin) {
				return mappedMin;
			}
			if (value >= vMax) {
				return mappedMax;
			}
			// Only reached when the comparisons above all fail, such as for NaN with equal bounds.
			if (vMax == vMin) {
				return vMin;
			}
			float ratio = (float)((float)(value - vMin) / (float)(vMax - vMin));
			float mapped = (float)(mappedMin + (float)((float)(mappedMax - mappedMin) * ratio));
			return mapped;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ContinuousMapper(int intervals, float mappedMin, float mappedMax) {
			this.intervals = intervals;
			vMinMaxInvalid = true;
			vMinMaxLocked = false;
			this.mappedMin = mappedMin;
			this.mappedMax = mappedMax;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private static Class classForName(string name) {
			// A missing class is rethrown as NoClassDefFoundError carrying the original message.
			try {
				return Class.forName(name, getCallerId());
			} catch (ClassNotFoundException e) {
				string message = Throwable.instancehelper_getMessage(e);
				throw new NoClassDefFoundError(message);
			}
		}

		private void addValue(float value) {
			// The first value seeds both bounds; later ones only widen them.
			if (vMinMaxLocked) {
				return;
			}
			if (vMinMaxInvalid) {
				vMin = value;
				vMax = value;
				vMinMaxInvalid = false;
				return;
			}
			if (value < vMin) {
				vMin = value;
			}
			if (value > vMax) {
				vMax = value;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal ContinuousMapper() : this(1, 0f, 1f) {
		}

		[SpecialName]
		private static ikvm.@internal.CallerID getCallerId() {
			if (callerId == null) {
				callerId = new CallerIdImpl();
			}
			return callerId;
		}

		private sealed class CallerIdImpl : ikvm.@internal.CallerID {
			internal CallerIdImpl() {
			}
		}
	}
}
