/*
 * Extends ContinuousMapper so that, before the first mapping or label request, the value range is
 * widened to round bounds with a round step. adjustMinMax runs once, guarded by the adjusted flag,
 * which it sets before any early return. Later changes to the range are not tidied again unless
 * adjusted is cleared.
 */
using System;
using System.Runtime.CompilerServices;

namespace com.garretra.graphics.util.visualize
{
	[global::IKVM.Attributes.ModifiersAttribute(global::IKVM.Attributes.Modifiers.Super)]
	internal sealed class TidyContinuousMapper : global::com.garretra.graphics.util.visualize.ContinuousMapper
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TidyContinuousMapper(int intervalCount, float mappedStart, float mappedEnd) : base(intervalCount, mappedStart, mappedEnd) { this.adjusted = false; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal void adjustMinMax() { double log10 = global::java.lang.Math.log(10.0); this.adjusted = true; if (this.vMinMaxLocked) { return; } if (this.vMin == this.vMax) { if (this.vMin != 0.0f) { this.vMin = 0.0f; } else { return; } } if ((float)(this.vMax - this.vMin) > 10.0f) { this.intervals = 10; } else { this.intervals = 5; } double step = (float)((float)(this.vMax - this.vMin) / (float)this.intervals); if (this.vMin > 0.0f && this.vMin > step) { this.vMin = (float)(this.vMin - step); } if (this.vMin > 0.0f && this.vMin < step / 2.0) { this.vMin = 0.0f; } double exponent = global::java.lang.Math.floor(global::java.lang.Math.log(step) / log10); double magnitude = global::java.lang.Math.pow(10.0, exponent); double normalized = step / magnitude; double niceStep = magnitude * global::java.lang.Math.ceil(normalized); this.vMin = (float)(niceStep * global::java.lang.Math.floor(this.vMin / niceStep)); this.intervals = global::IKVM.Runtime.ByteCodeHelper.d2i(global::java.lang.Math.ceil((float)(this.vMax - this.vMin) / niceStep)); this.vMax = (float)(this.vMin + niceStep * this.intervals); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal int getAdjustedIntervalCount() { if (!this.adjusted) { this.adjustMinMax(); } return this.intervals; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override float getMappedValue(string value) { if (!this.adjusted) { this.adjustMinMax(); } return base.getMappedValue(value); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override float getMappedValue(float value) { if (!this.adjusted) { this.adjustMinMax(); } return base.getMappedValue(value); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TidyContinuousMapper() : this(1, 0.0f, 1.0f) {  }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TidyContinuousMapper(int intervalCount) : this(intervalCount, 0.0f, 1.0f) {  }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal TidyContinuousMapper(int intervalCount, float mappedStart, float mappedEnd, float valueMin, float valueMax) : base(intervalCount, mappedStart, mappedEnd, valueMin, valueMax) { this.adjusted = false; }
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected internal override string[] getValueLabels() { if (!this.adjusted) { this.adjustMinMax(); } return base.getValueLabels(); }
		protected internal bool adjusted;
	}
}
