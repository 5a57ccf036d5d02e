/*
 * Holds a 64-bit signed value without ever storing it whole. Each write splits the value's bits
 * with four disjoint random masks and stores the four masked pieces in the next slot of a small
 * ring of slots; each read ORs the current slot's pieces back together. The masks are fixed per
 * instance when it is built, so every constructor must set them before any value is written, and a
 * copy must share them to reuse stored pieces. All arithmetic, comparison and conversion members
 * go through the Value property, so every change writes a fresh slot.
 */
using UnityEngine;
using System.Runtime.InteropServices;

namespace EvriRen
{
	public class SecValueInt64
	{
		/// <summary>
		/// Number of masks, and of pieces per slot; 64 bits split into four pieces of 16 bits each.
		/// </summary>
		private const int PARTS_NUM = 4;

		/// <summary>
		/// The per-instance bit masks; their OR is all 64 bits and no two of them overlap.
		/// </summary>
		private ulong[] parts;

		/// <summary>
		/// Ring of slots holding masked pieces; the slot at var_idx holds the current value.
		/// </summary>
		private SecVar[] vars;
		private int var_idx;
		/// <summary>
		/// Ring length; the long and copy constructors keep this default of 5, and only the float
		/// constructor changes it.
		/// </summary>
		private int VARS=5;

		/// <summary>
		/// The float argument is truncated to set the ring length, for example 5.9 gives 5. No
		/// value is written, so every slot is all zeros and Value reads 0.
		/// </summary>
		public SecValueInt64(float fVal=5f)
		{
			VARS = (int)fVal;
			prepareParts();
			prepareVars();
			var_idx = 0;
		}

		public SecValueInt64(long value)
		{
			prepareParts();
			prepareVars();
			var_idx = 0;
			// The first write goes to slot 1, because the setter always advances from var_idx
			// before storing.
			Value = value;
		}

		public SecValueInt64(SecValueInt64 clone)
		{
			// The clone's masks are copied first because cheapCopy moves stored pieces across
			// without masking them again, which only rebuilds the right value when both instances
			// share the same masks.
			parts = new ulong[PARTS_NUM];
			for (int i = 0; i < PARTS_NUM; i++) {
				parts[i] = clone.parts[i];
			}
			// The ring length here is the field default, not the clone's, so a clone of an
			// instance built with a different length still gets 5 slots.
			prepareVars();
			cheapCopy(clone);
		}

		public override bool Equals (object obj)
		{
			return base.Equals (obj);
		}
		public override int GetHashCode ()
		{
			// The hash multiplies the four masks and the current value as a long with wraparound,
			// then multiplies the upper and lower 32-bit halves. For example, a value of 0 makes
			// the product 0, so the hash is 0 for every mask set.
			long ret = 1;
			for (int i = 0; i < PARTS_NUM; i++) {
				ret *= (long)parts[i];
			}
			ret *= Value;
			return (int)(ret >> 32) * (int)ret;
		}

		public long Value
		{
			get
			{
				unionValue union;
				// start the real getter
				union = new unionValue();
				// The union must start from zero so that the OR loop sees only the pieces from the
				// current slot.
				union.uval = 0;
				for (int i = 0; i < PARTS_NUM; i++) {
					union.uval |= vars[var_idx].nums[i];
				}
				return union.sval;
			}

			set
			{
				unionValue union;
				// start the real setter
				union = new unionValue();
				// The setter writes into the next slot and leaves the current slot untouched. With
				// VARS = 5 and var_idx = 4, the next slot is 0.
				int idx = (var_idx+1) % VARS;
				// The signed value is written into the union so its bit pattern can be read back
				// unchanged as unsigned; -1 becomes all 64 bits set.
				union.sval = value;
				for (int i = 0; i < PARTS_NUM; i++) {
					vars[idx].nums[i] = union.uval & parts[i];
				}
				// var_idx moves only after all four pieces are stored, so a read made before that
				// still returns the previous value.
				var_idx = idx;
			}
		}

		/// <summary>
		/// Each of the 64 bit positions is claimed by exactly one part because the used flags are shared
		/// across all four parts. So 4 × 16 bits makes disjoint masks that together cover every
		/// bit, which is what lets the getter rebuild the value by OR alone.
		/// </summary>
		private void prepareParts()
		{
			parts = new ulong[PARTS_NUM];

			int up = 64;

			int[] used = new int[64];
			// The seed is the whole number of seconds since startup, so instances built within the
			// same second get the same mask set.
			System.Random randomizer = new System.Random((int)(Time.realtimeSinceStartup));
			for (int i = 0; i < PARTS_NUM; i++) {

				int n = 16;
				ulong v = 0;

				while (n > 0) {
					// Rejection sampling: a bit that is already taken is drawn again, so later
					// parts need more draws as the free positions run out.
					int r = randomizer.Next() % up;
					if (used[r] == 0) {
						n--;
						v |= (ulong)1 << (r % 64);
						used[r] = 1;
					}
				}

				parts[i] = v;
			}
		}

		private void prepareVars()
		{
			// Every slot gets its own zeroed piece array; SecVar is a struct, so the slot and its
			// array exist only after this loop.
			vars = new SecVar[VARS];
			for (int i = 0; i < VARS; i++) {
				vars[i] = new SecVar();
				vars[i].nums = new ulong[PARTS_NUM];
			}
		}
		private void cheapCopy(SecValueInt64 rhs)
		{
			// The copy goes into this instance's next slot, just as the setter does, and reads the
			// source's current slot.
			int idx = (var_idx+1) % VARS;
			for (int i = 0; i < PARTS_NUM; i++) {
				vars[idx].nums[i] = rhs.vars[rhs.var_idx].nums[i];
			}
			var_idx = idx;
		}

		/// <summary>
		/// Add, Sub, Mul and Div each read Value and write it back, so each call uses a new slot.
		/// Div throws DivideByZeroException when rhs is 0.
		/// </summary>
		public void Add(long rhs)
		{
			Value += rhs;
		}

		public void Sub(long rhs)
		{
			Value -= rhs;
		}

		public void Mul(long rhs)
		{
			Value *= rhs;
		}

		public void Div(long rhs)
		{
			Value /= rhs;
		}

		// comparison operators
		public static bool operator ==(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			// An unset operand is equal only to another unset one.
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return ReferenceEquals(lhs, rhs);
			// Compares the values once they are rebuilt, not the stored pieces, so two instances
			// with different masks still compare equal when they hold the same number.
			return (lhs.Value == rhs.Value);
		}

		public static bool operator ==(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return ReferenceEquals(lhs, rhs);
			return (lhs.Value == rhs.Value);
		}

		public static bool operator ==(SecValueInt64 lhs, SecValueFloat rhs)
		{
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return ReferenceEquals(lhs, rhs);
			return (lhs.Value == rhs.Value);
		}

		public static bool operator ==(SecValueInt64 lhs, SecValueDouble rhs)
		{
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return ReferenceEquals(lhs, rhs);
			return (lhs.Value == rhs.Value);
		}

		public static bool operator !=(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return !ReferenceEquals(lhs, rhs);
			return (!(lhs.Value == rhs.Value));
		}

		public static bool operator !=(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return !ReferenceEquals(lhs, rhs);
			return (!(lhs.Value == rhs.Value));
		}

		public static bool operator !=(SecValueInt64 lhs, SecValueFloat rhs)
		{
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return !ReferenceEquals(lhs, rhs);
			return (!(lhs.Value == rhs.Value));
		}

		public static bool operator !=(SecValueInt64 lhs, SecValueDouble rhs)
		{
			if (ReferenceEquals(lhs, null) || ReferenceEquals(rhs, null)) return !ReferenceEquals(lhs, rhs);
			return (!(lhs.Value == rhs.Value));
		}

		/// <summary>
		/// The ordering operators read Value from both sides without a null check, so both operands
		/// must be non-null.
		/// </summary>
		public static bool operator <(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			return (lhs.Value < rhs.Value);
		}

		public static bool operator <(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			return (lhs.Value < rhs.Value);
		}

		public static bool operator <(SecValueInt64 lhs, SecValueFloat rhs)
		{
			return (lhs.Value < rhs.Value);
		}

		public static bool operator <(SecValueInt64 lhs, SecValueDouble rhs)
		{
			return (lhs.Value < rhs.Value);
		}

		public static bool operator >(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			return (lhs.Value > rhs.Value);
		}

		public static bool operator >(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			return (lhs.Value > rhs.Value);
		}

		public static bool operator >(SecValueInt64 lhs, SecValueFloat rhs)
		{
			return (lhs.Value > rhs.Value);
		}

		public static bool operator >(SecValueInt64 lhs, SecValueDouble rhs)
		{
			return (lhs.Value > rhs.Value);
		}

		public static bool operator <=(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			return (lhs.Value <= rhs.Value);
		}

		public static bool operator <=(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			return (lhs.Value <= rhs.Value);
		}

		public static bool operator <=(SecValueInt64 lhs, SecValueFloat rhs)
		{
			return (lhs.Value <= rhs.Value);
		}

		public static bool operator <=(SecValueInt64 lhs, SecValueDouble rhs)
		{
			return (lhs.Value <= rhs.Value);
		}

		public static bool operator >=(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			return (lhs.Value >= rhs.Value);
		}

		public static bool operator >=(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			return (lhs.Value >= rhs.Value);
		}

		public static bool operator >=(SecValueInt64 lhs, SecValueFloat rhs)
		{
			return (lhs.Value >= rhs.Value);
		}

		public static bool operator >=(SecValueInt64 lhs, SecValueDouble rhs)
		{
			return (lhs.Value >= rhs.Value);
		}

		// basic arithmetic operators
		public static SecValueInt64 operator +(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			// The result is a copy of lhs that shares its masks; neither operand is changed.
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value + rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator +(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value + rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator +(SecValueInt64 lhs, SecValueFloat rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			// The float operand is truncated toward zero before the addition, so 10 + 2.9 gives
			// 12.
			temp.Value = temp.Value + (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator +(SecValueInt64 lhs, SecValueDouble rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value + (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator +(SecValueInt64 lhs, long rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value + rhs;
			return temp;
		}

		/// <summary>
		/// With a plain long on the left the result is a plain long, not a new instance.
		/// </summary>
		public static long operator +(long lhs, SecValueInt64 rhs)
		{
			return rhs.Value + lhs;
		}

		public static SecValueInt64 operator -(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value - rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator -(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value - rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator -(SecValueInt64 lhs, SecValueFloat rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value - (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator -(SecValueInt64 lhs, SecValueDouble rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value - (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator -(SecValueInt64 lhs, long rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value - rhs;
			return temp;
		}

		public static long operator -(long lhs, SecValueInt64 rhs)
		{
			return lhs - rhs.Value;
		}

		public static SecValueInt64 operator *(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value * rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator *(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value * rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator *(SecValueInt64 lhs, SecValueFloat rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value * (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator *(SecValueInt64 lhs, SecValueDouble rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value * (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator *(SecValueInt64 lhs, long rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value * rhs;
			return temp;
		}

		public static long operator *(long lhs, SecValueInt64 rhs)
		{
			return rhs.Value * lhs;
		}

		public static SecValueInt64 operator /(SecValueInt64 lhs, SecValueInt64 rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value / rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator /(SecValueInt64 lhs, SecValueInt32 rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value / rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator /(SecValueInt64 lhs, SecValueFloat rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			// The divisor is truncated first, so a divisor of 0.5 becomes 0 and the division
			// throws DivideByZeroException.
			temp.Value = temp.Value / (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator /(SecValueInt64 lhs, SecValueDouble rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value / (long)rhs.Value;
			return temp;
		}

		public static SecValueInt64 operator /(SecValueInt64 lhs, long rhs)
		{
			SecValueInt64 temp = new SecValueInt64(lhs);
			temp.Value = temp.Value / rhs;
			return temp;
		}

		public static long operator /(long lhs, SecValueInt64 rhs)
		{
			return lhs / rhs.Value;
		}

		// casting operators
		public static implicit operator int(SecValueInt64 rhs)
		{
			// Only the low 32 bits are kept, so 4294967297 converts to 1.
			return (int)rhs.Value;
		}

		public static implicit operator long(SecValueInt64 rhs)
		{
			return rhs.Value;
		}

		public static implicit operator float(SecValueInt64 rhs)
		{
			return (float)rhs.Value;
		}

		public static implicit operator double(SecValueInt64 rhs)
		{
			return (double)rhs.Value;
		}

		/// <summary>
		/// These conversions create new instances of the other types from the current value, with
		/// their own storage.
		/// </summary>
		public static implicit operator SecValueFloat(SecValueInt64 rhs)
		{
			return new SecValueFloat((float)rhs.Value);
		}
		
		public static implicit operator SecValueDouble(SecValueInt64 rhs)
		{
			return new SecValueDouble((double)rhs.Value);
		}

		public static implicit operator SecValueInt32(SecValueInt64 rhs)
		{
			return new SecValueInt32((int)rhs.Value);
		}


		// hidden stuff

		private struct SecVar
		{
			/// <summary>
			/// The four masked pieces of one stored value, in the same order as parts.
			/// </summary>
			public ulong[] nums;
		}

		/// <summary>
		/// Both fields start at byte offset 0, so writing one and reading the other turns a long
		/// into a ulong bit for bit, with no range check.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct unionValue
		{
			[FieldOffset(0)]
			public long sval;

			[FieldOffset(0)]
			public ulong uval;
		}
	}
}
