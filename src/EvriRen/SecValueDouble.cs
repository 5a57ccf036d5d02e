/*
 * Holds a double so that its bit pattern never sits whole in one field. Each write takes the
 * double's 64 raw bits and splits them with four disjoint random masks into four pieces. The
 * pieces go into the next of five rotating slots. Reads OR the current slot's pieces back
 * together, which restores the exact bits because the masks cover every bit once. Arithmetic,
 * comparison and conversion operators all go through the Value property, and binary operators
 * return new instances built by copying the left operand.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine;

namespace EvriRen
{
	public class SecValueDouble
	{
		/// <summary>
		/// Number of masks and pieces; with 16 bits per mask in prepareParts, 4 × 16 fills exactly
		/// the 64 bits of a double.
		/// </summary>
		const int PARTS_NUM = 4;
		/// <summary>
		/// Number of slots the setter cycles through, so each write lands in a different array from
		/// the one before.
		/// </summary>
		const int VARS = 5;
		/// <summary>
		/// Disjoint bit masks, one per piece, together setting every one of the 64 bits exactly
		/// once.
		/// </summary>
		ulong [] parts;
		
		/// <summary>
		/// Overlays a ulong and a double at the same offset, so the getter and setter move between
		/// a double and its raw IEEE 754 bits without numeric conversion.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct unionValue
		{
			[FieldOffset(0)] public ulong ival;
			[FieldOffset(0)] public double dval;
		};

		/// <summary>
		/// One slot: the four masked pieces of a stored value, indexed like parts.
		/// </summary>
		private struct SecVar
		{
			public ulong [] nums;
		}
		SecVar [] vars;
		/// <summary>
		/// Slot holding the current value; the setter and cheapCopy advance it modulo VARS before
		/// writing.
		/// </summary>
		int var_idx;

		/// <summary>
		/// Leaves every piece zero, so Value reads as 0.0 until it is first set.
		/// </summary>
		public SecValueDouble()
		{
			prepareParts();
			prepareVars();
			var_idx = 0;
		}

		/// <summary>
		/// Masks and slots must exist before the Value setter runs, since it reads parts and writes
		/// into vars.
		/// </summary>
		public SecValueDouble( double value )
		{
			prepareParts();
			prepareVars();
			var_idx = 0;
			Value = value;
		}

		/// <summary>
		/// Copies the clone's masks rather than drawing new ones, then its current pieces; var_idx
		/// is still 0 here, so the copy lands in slot 1. A null clone throws
		/// NullReferenceException.
		/// </summary>
		public SecValueDouble( SecValueDouble clone )
		{
			parts = new ulong[PARTS_NUM];
			for( int i=0; i<PARTS_NUM; ++i )
			{
				parts[i] = clone.parts[i];
			}
			prepareVars();
			cheapCopy( clone );
		}

		/// <summary>
		/// Keeps reference equality, unlike operator==, which compares decoded values.
		/// </summary>
		public override bool Equals( System.Object obj )
		{
			return base.Equals( obj );
		}

		/// <summary>
		/// The masks' product wraps on overflow, is scaled by the decoded value and cast to int,
		/// and the hash is that result's high 32-bit half times its low half, so the masks as well
		/// as the value feed the hash.
		/// </summary>
		public override int GetHashCode()
		{
			long tmp = 1;
			for( int i=0; i<PARTS_NUM; ++i )
			{
				tmp *= (long)parts[i];
			}
			tmp = (int)( tmp * this.Value );
			return ((int)(tmp >> 32)) * ((int)tmp);
		}

		public double Value
		{
			get
			{
				// Because the masks do not overlap, OR joins the pieces without collisions and
				// yields the original 64 bits; pieces 0x0F00 and 0x00F0 combine to 0x0FF0.
				unionValue uv = new unionValue();
				ulong r = 0;
				for( int i=0; i<PARTS_NUM; ++i )
				{
					r |= vars[var_idx].nums[i];
				}
				uv.ival = r;
				return uv.dval;
			}
			set
			{
				unionValue uv = new unionValue();
				uv.dval = value;
				// Fills the slot after the current one and only then moves var_idx, so the old
				// slot stays intact during the write; with var_idx 4, idx wraps to 0.
				int idx = ( var_idx + 1 ) % VARS;

				for( int i=0; i<PARTS_NUM; ++i )
				{
					// Each piece keeps only the bits its mask selects.
					vars[idx].nums[i] = (uv.ival & parts[i]);
				}
				var_idx = idx;
			}
		}

		/// <summary>
		/// Draws random bit positions, skipping ones already taken, until each mask has 16. Because
		/// 4 × 16 = 64, the last mask gets exactly the remaining positions. The seed is whole
		/// seconds since startup, so instances made within the same second draw identical masks.
		/// </summary>
		void prepareParts()
		{
			parts = new ulong[PARTS_NUM];
			int [] used = new int[ 64 ];
			System.Random rnd = new System.Random( (int)Time.realtimeSinceStartup );
			for( int i=0; i<PARTS_NUM; ++i )
			{
				int n = 16;
				ulong tmp = 0;
				while( n > 0 )
				{
					// Next() is non-negative, so x falls in 0..63.
					int x = rnd.Next() % 64;
					if( used[x] == 0 )
					{
						n--;
						tmp |= ( (ulong)1 << ( x & 0x3F ) );
						used[x] = 1;
					}
				}
				parts[i] = tmp;
			}
		}

		/// <summary>
		/// Allocates all five slots with zeroed piece arrays; this must run before any write.
		/// </summary>
		void prepareVars()
		{
			vars = new SecVar[VARS];
			for( int i=0; i<VARS; ++i )
			{
				vars[i] = new SecVar();
				vars[i].nums = new ulong[ PARTS_NUM ];
			}
		}

		/// <summary>
		/// Copies rhs's current raw pieces into this object's next slot without decoding them; the
		/// getter still restores the value because it only ORs the pieces.
		/// </summary>
		void cheapCopy( SecValueDouble rhs )
		{
			int idx = ( var_idx + 1 ) % VARS;
			
			for( int i=0; i<PARTS_NUM; ++i )
			{
				this.vars[idx].nums[i] = rhs.vars[rhs.var_idx].nums[i];
			}
			var_idx = idx;
		}

		/// <summary>
		/// Each in-place operation decodes, computes on plain doubles and re-encodes into the next
		/// slot; dividing by zero gives infinity or NaN rather than throwing.
		/// </summary>
		public void Add( double rhs )
		{
			this.Value += rhs;
		}

		public void Sub( double rhs )
		{
			this.Value -= rhs;
		}

		public void Mul( double rhs )
		{
			this.Value *= rhs;
		}

		public void Div( double rhs )
		{
			this.Value /= rhs;
		}

		/// <summary>
		/// Comparisons decode both sides; a NaN on either side makes ==, &lt;, &gt;, &lt;= and
		/// &gt;= false and != true, as for plain doubles.
		/// </summary>
		public static bool operator==( SecValueDouble lhs, SecValueDouble rhs )
		{
			return ( lhs.Value == rhs.Value );
		}

		public static bool operator==( SecValueDouble lhs, SecValueInt32 rhs )
		{
			return ( lhs.Value == rhs.Value );
		}

		public static bool operator==( SecValueDouble lhs, SecValueFloat rhs )
		{
			return ( lhs.Value == rhs.Value );
		}

		public static bool operator==( SecValueDouble lhs, SecValueInt64 rhs )
		{
			return ( lhs.Value == rhs.Value );
		}

		public static bool operator!=( SecValueDouble lhs, SecValueDouble rhs )
		{
			return ( lhs.Value != rhs.Value );
		}

		public static bool operator!=( SecValueDouble lhs, SecValueInt32 rhs )
		{
			return ( lhs.Value != rhs.Value );
		}

		public static bool operator!=( SecValueDouble lhs, SecValueFloat rhs )
		{
			return ( lhs.Value != rhs.Value );
		}

		public static bool operator!=( SecValueDouble lhs, SecValueInt64 rhs )
		{
			return ( lhs.Value != rhs.Value );
		}

		public static bool operator<( SecValueDouble lhs, SecValueInt64 rhs )
		{
			return ( lhs.Value < rhs.Value );
		}

		public static bool operator<( SecValueDouble lhs, SecValueInt32 rhs )
		{
			return ( lhs.Value < rhs.Value );
		}

		public static bool operator<( SecValueDouble lhs, SecValueFloat rhs )
		{
			return ( lhs.Value < rhs.Value );
		}

		public static bool operator<( SecValueDouble lhs, SecValueDouble rhs )
		{
			return ( lhs.Value < rhs.Value );
		}

		public static bool operator>( SecValueDouble lhs, SecValueInt64 rhs )
		{
			return ( lhs.Value > rhs.Value );
		}

		public static bool operator>( SecValueDouble lhs, SecValueInt32 rhs )
		{
			return ( lhs.Value > rhs.Value );
		}

		public static bool operator>( SecValueDouble lhs, SecValueFloat rhs )
		{
			return ( lhs.Value > rhs.Value );
		}

		public static bool operator>( SecValueDouble lhs, SecValueDouble rhs )
		{
			return ( lhs.Value > rhs.Value );
		}

		public static bool operator<=( SecValueDouble lhs, SecValueInt64 rhs )
		{
			return ( lhs.Value <= rhs.Value );
		}

		public static bool operator<=( SecValueDouble lhs, SecValueInt32 rhs )
		{
			return ( lhs.Value <= rhs.Value );
		}

		public static bool operator<=( SecValueDouble lhs, SecValueFloat rhs )
		{
			return ( lhs.Value <= rhs.Value );
		}

		public static bool operator<=( SecValueDouble lhs, SecValueDouble rhs )
		{
			return ( lhs.Value <= rhs.Value );
		}

		public static bool operator>=( SecValueDouble lhs, SecValueInt64 rhs )
		{
			return ( lhs.Value >= rhs.Value );
		}

		public static bool operator>=( SecValueDouble lhs, SecValueInt32 rhs )
		{
			return ( lhs.Value >= rhs.Value );
		}

		public static bool operator>=( SecValueDouble lhs, SecValueFloat rhs )
		{
			return ( lhs.Value >= rhs.Value );
		}

		public static bool operator>=( SecValueDouble lhs, SecValueDouble rhs )
		{
			return ( lhs.Value >= rhs.Value );
		}

		/// <summary>
		/// Builds the result from a copy of lhs, so lhs is unchanged and the result keeps lhs's
		/// masks.
		/// </summary>
		public static SecValueDouble operator+( SecValueDouble lhs, SecValueDouble rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value + rhs.Value;
			return ret;
		}

		public static SecValueDouble operator+( SecValueDouble lhs, SecValueInt32 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value + rhs.Value;
			return ret;
		}

		public static SecValueDouble operator+( SecValueDouble lhs, SecValueInt64 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value + rhs.Value;
			return ret;
		}

		public static SecValueDouble operator+( SecValueDouble lhs, SecValueFloat rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value + rhs.Value;
			return ret;
		}

		public static SecValueDouble operator+( SecValueDouble lhs, Double rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value + rhs;
			return ret;
		}
		
		/// <summary>
		/// With a plain double on the left, the result is a plain double rather than a new
		/// instance.
		/// </summary>
		public static Double operator+( Double lhs, SecValueDouble rhs )
		{
			return rhs.Value + lhs;
		}


		public static SecValueDouble operator-( SecValueDouble lhs, SecValueDouble rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value - rhs.Value;
			return ret;
		}

		public static SecValueDouble operator-( SecValueDouble lhs, SecValueInt32 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value - rhs.Value;
			return ret;
		}

		public static SecValueDouble operator-( SecValueDouble lhs, SecValueInt64 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value - rhs.Value;
			return ret;
		}

		public static SecValueDouble operator-( SecValueDouble lhs, SecValueFloat rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value - rhs.Value;
			return ret;
		}

		public static SecValueDouble operator-( SecValueDouble lhs, Double rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value - rhs;
			return ret;
		}
		
		public static Double operator-( Double lhs, SecValueDouble rhs )
		{
			return lhs - rhs.Value;
		}


		public static SecValueDouble operator*( SecValueDouble lhs, SecValueDouble rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value * rhs.Value;
			return ret;
		}

		public static SecValueDouble operator*( SecValueDouble lhs, SecValueInt32 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value * rhs.Value;
			return ret;
		}

		public static SecValueDouble operator*( SecValueDouble lhs, SecValueInt64 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value * rhs.Value;
			return ret;
		}

		public static SecValueDouble operator*( SecValueDouble lhs, SecValueFloat rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value * rhs.Value;
			return ret;
		}

		public static SecValueDouble operator*( SecValueDouble lhs, Double rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value * rhs;
			return ret;
		}
		
		public static Double operator*( Double lhs, SecValueDouble rhs )
		{
			return rhs.Value * lhs;
		}


		/// <summary>
		/// Division by zero follows double rules and yields infinity or NaN.
		/// </summary>
		public static SecValueDouble operator/( SecValueDouble lhs, SecValueDouble rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value / rhs.Value;
			return ret;
		}

		public static SecValueDouble operator/( SecValueDouble lhs, SecValueInt32 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value / rhs.Value;
			return ret;
		}

		public static SecValueDouble operator/( SecValueDouble lhs, SecValueInt64 rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value / rhs.Value;
			return ret;
		}

		public static SecValueDouble operator/( SecValueDouble lhs, SecValueFloat rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value / rhs.Value;
			return ret;
		}

		public static SecValueDouble operator/( SecValueDouble lhs, Double rhs )
		{
			SecValueDouble ret = new SecValueDouble( lhs );
			ret.Value = ret.Value / rhs;
			return ret;
		}
		
		public static Double operator/( Double lhs, SecValueDouble rhs )
		{
			return lhs / rhs.Value;
		}

		/// <summary>
		/// The cast truncates toward zero, so 2.9 becomes 2 and -2.9 becomes -2, and being
		/// implicit, it drops the fraction without any cast at the call site.
		/// </summary>
		public static implicit operator Int32( SecValueDouble rhs )
		{
			return (Int32)rhs.Value;
		}

		public static implicit operator Int64( SecValueDouble rhs )
		{
			return (Int64)rhs.Value;
		}

		public static implicit operator Single( SecValueDouble rhs )
		{
			return (Single)rhs.Value;
		}

		public static implicit operator Double( SecValueDouble rhs )
		{
			return rhs.Value;
		}


		/// <summary>
		/// Builds a new instance of the target type from the truncated or narrowed value, which
		/// then gets its own masks.
		/// </summary>
		public static implicit operator SecValueInt64( SecValueDouble rhs )
		{
			return new SecValueInt64( (Int64)rhs.Value );
		}

		public static implicit operator SecValueFloat( SecValueDouble rhs )
		{
			return new SecValueFloat( (Single)rhs.Value );
		}

		public static implicit operator SecValueInt32( SecValueDouble rhs )
		{
			return new SecValueInt32( (Int32)rhs.Value );
		}
	}
}
