/*
 * Keeps a float so its bit pattern is never stored whole in any field: four random, disjoint bit
 * masks split the bits into four pieces, and each write puts the pieces into the next of five
 * rotating slots. Value is the only way in and out; every arithmetic method, operator, comparison
 * and conversion reads Value, computes with a plain float, and writes back through Value. Binary
 * operators copy the left operand first, so they leave both operands unchanged and return a new
 * object that shares the left operand's masks. Comparisons and conversions mix freely with
 * SecValueInt32, SecValueInt64 and SecValueDouble.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;
using EvriRen;

namespace EvriRen
{
	public class SecValueFloat
	{
		/// <summary>
		/// With 4 masks, prepareParts gives each mask 8 bits; a count that does not divide 32 would
		/// leave some bits in no mask, and those bits would be dropped on every write.
		/// </summary>
		const int PARTS_NUM = 4;
		/// <summary>
		/// Number of slots in the ring that the Value setter cycles through.
		/// </summary>
		const int VARS = 5;

		/// <summary>
		/// Overlays uint and float at offset 0, so writing fval and reading ival gives the raw IEEE
		/// 754 bits with no numeric conversion; for example, 1.0f reads back as 0x3F800000.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)] 
		private struct unionValue
		{ 
			[FieldOffset(0)] 
			public uint		ival; 
			[FieldOffset(0)] 
			public float	fval; 
		} 

		/// <summary>
		/// Four masks that together cover each of the 32 bit positions exactly once; they are fixed
		/// after construction, and the copy constructor copies them.
		/// </summary>
		private uint[]			parts;

		// キーに対して実数値を書き込むための疑似乱数。
		// バッファを回すようにして、連続して値が書き込まれないようにして、
		// 値の変化からでもメモリを改竄されないようにする
		private struct SecVar
		{
			public uint[] 	nums;
		};
		/// <summary>
		/// Ring of VARS slots, each holding four masked pieces; only the slot at var_idx is
		/// current, and older slots keep earlier values until the ring comes round to them again.
		/// </summary>
		private SecVar[]		vars;
		/// <summary>
		/// Index of the current slot; the setter advances it after writing and the getter reads
		/// from it, so it stays in 0..VARS-1.
		/// </summary>
		private int				var_idx;

		/// <summary>
		/// Slot 0 starts with every piece zero, so a fresh object reads as 0.0f until it is first
		/// written.
		/// </summary>
		public SecValueFloat()
		{
			prepareParts();
			prepareVars();
			var_idx = 0;
		}

		/// <summary>
		/// The first write lands in slot 1 because var_idx starts at 0.
		/// </summary>
		public SecValueFloat( float value)
		{
			prepareParts();
			prepareVars();
			var_idx = 0;
			Value = value;
		}	

		/// <summary>
		/// Copies the source's masks, builds empty slots, then copies only the source's current
		/// slot into slot 1; the source's older slots are not carried over. A null source throws
		/// when clone.parts is read.
		/// </summary>
		public SecValueFloat( SecValueFloat clone)
		{
			parts = new uint[PARTS_NUM];
			for( int i=0; i<PARTS_NUM; i++)
			{
				parts[i] = clone.parts[i];
			}
			prepareVars();
			cheapCopy(clone);
		}

		/// <summary>
		/// Keeps reference equality, unlike operator ==, which compares values; two distinct
		/// objects holding 2.5f are == but not Equals.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			return base.Equals(obj);
		}
		
		/// <summary>
		/// Multiplies the four masks as ints (wrapping on overflow), then multiplies by Value and
		/// truncates to int; a Value of 0 gives a hash of 0, and objects with equal values but
		/// different masks usually hash differently, which agrees with the reference-based Equals.
		/// </summary>
		public override int GetHashCode()
		{
			int		hash = 1;

			// ハッシュの実装を理解できないし、今回の用途だと使わないから放置しておくー
			for( int i=0; i<PARTS_NUM; i++)
			{
				hash *= (int)parts[i];
			}
			// 実数値を掛けて、あんまりよくないけれど、なんとなく誤魔化し。
			hash = (int)(hash * Value); 
			return hash;
		}

		// -------------------------------------------------------------------------
		// とりあえず、使ってるものはオーバーロードだけで実装。
		// 演算してからImplicit Conversion。
		// ・初めから演算して代入しない。キャストは代入してから。

		public float Value
		{
			// Stores the float's bits ANDed with each mask into the next slot, and only then
			// advances var_idx. Example: if the bits are 0b0110, bit 1 lies in mask 2 and bit 2
			// lies in mask 0, then nums[0] gets 0b0100, nums[2] gets 0b0010 and the other pieces
			// get 0.
			set 
			{
				unionValue	unionvalue = new unionValue();
				unionvalue.fval = value;

				int idx = (var_idx+1)%VARS;
				for( int i=0; i<PARTS_NUM; i++)
				{
					vars[idx].nums[i] = unionvalue.ival & parts[i];
				}

				var_idx = idx;
			}
			// ORs the four pieces of the current slot; because the masks are disjoint and cover
			// all 32 bits, this rebuilds the exact bits that were written, including NaN and
			// negative zero.
			get
			{
				unionValue	v = new unionValue();
				uint ivalue = 0;
				for( int i=0; i<PARTS_NUM; i++)
				{
					ivalue |= vars[var_idx].nums[i];
				}
				v.ival = ivalue;
				return v.fval;
			}
		}


		/// <summary>
		/// Deals the 32 bit positions out to the masks: for each mask it draws random positions
		/// 0..31, skips any already marked in check, and stops after 8 new ones. The loop always
		/// ends because at least 8 positions remain free for each mask. The generator is seeded
		/// with the whole seconds since startup, cast to int.
		/// </summary>
		private void prepareParts()
		{
			parts = new uint[PARTS_NUM];
			
			int[]		check = new int[32];
			System.Random rnd = new System.Random( (int)UnityEngine.Time.realtimeSinceStartup);

			for( int p=0; p<PARTS_NUM; p++) {
				int num = 32/PARTS_NUM;
				uint value = 0;
				
				while( num>0) {
					// Next() is never negative, so % 32 yields a position from 0 to 31.
					int index = rnd.Next()%32;
					
					if( check[index]==0) {
						num--;
						value |= (1u<<(index & 0x1F));
						check[index] = 1;
					}
				}
				parts[p] = value;
			}
		}

		/// <summary>
		/// Allocates VARS slots, each with PARTS_NUM zeroed pieces; it must run before any Value
		/// access.
		/// </summary>
		private void prepareVars()
		{
			vars = new SecVar[VARS];
			for( int i=0; i<VARS; i++) {
				vars[i] = new SecVar();
				vars[i].nums = new uint[PARTS_NUM];
			}
		}

		/// <summary>
		/// Copies the raw pieces of rhs's current slot into this object's next slot and advances
		/// var_idx, without decoding or re-masking the value.
		/// </summary>
		private void cheapCopy( SecValueFloat rhs)
		{
			int idx = (var_idx + 1) % VARS;
			for( int i=0; i<PARTS_NUM; i++)
			{
				vars[idx].nums[i] = rhs.vars[rhs.var_idx].nums[i];
			}

			var_idx = idx;
		}

		/// <summary>
		/// Add, Sub, Mul and Div each read Value, compute in float and write the result to a new
		/// slot; Div by 0 gives infinity or NaN rather than throwing.
		/// </summary>
		public void Add( float rhs)
		{
			float val = Value + rhs;
			Value = val;
		}

		public void Sub( float rhs)
		{
			float val = Value - rhs;
			Value = val;
		}
		public void Mul( float rhs)
		{
			float val = Value * rhs;
			Value = val;
		}
		public void Div( float rhs)
		{
			float val = Value / rhs;
			Value = val;
		}

		// -------------------------------------------------------------------------
		// Operator Overload

		public static bool	operator == ( SecValueFloat lhs, SecValueFloat rhs)	{	return (lhs.Value==rhs.Value)? true: false;	}
		/// <summary>
		/// Every comparison reads Value on both sides, so a null operand, as in x == null, throws
		/// NullReferenceException; int and long operands are converted to float, and against
		/// SecValueDouble the float is widened to double.
		/// </summary>
		public static bool	operator == ( SecValueFloat lhs, SecValueInt32 rhs)	{	return (lhs.Value==rhs.Value)? true: false;	}
		/// <summary>
		/// A long converted to float can lose precision, so large Int64 values may compare equal to
		/// a nearby float.
		/// </summary>
		public static bool	operator == ( SecValueFloat lhs, SecValueInt64 rhs)	{	return (lhs.Value==rhs.Value)? true: false;	}
		public static bool	operator == ( SecValueFloat lhs, SecValueDouble rhs){	return (lhs.Value==rhs.Value)? true: false;	}

		public static bool	operator != ( SecValueFloat lhs, SecValueFloat rhs)	{	return (lhs.Value!=rhs.Value)? true: false;	}
		public static bool	operator != ( SecValueFloat lhs, SecValueInt32 rhs)	{	return (lhs.Value!=rhs.Value)? true: false;	}
		public static bool	operator != ( SecValueFloat lhs, SecValueInt64 rhs)	{	return (lhs.Value!=rhs.Value)? true: false;	}
		public static bool	operator != ( SecValueFloat lhs, SecValueDouble rhs){	return (lhs.Value!=rhs.Value)? true: false;	}

		public static bool	operator <  ( SecValueFloat lhs, SecValueFloat rhs)	{	return (lhs.Value <rhs.Value)? true: false;	}
		public static bool	operator <  ( SecValueFloat lhs, SecValueInt32 rhs)	{	return (lhs.Value <rhs.Value)? true: false;	}
		public static bool	operator <  ( SecValueFloat lhs, SecValueInt64 rhs)	{	return (lhs.Value <rhs.Value)? true: false;	}
		public static bool	operator <  ( SecValueFloat lhs, SecValueDouble rhs){	return (lhs.Value <rhs.Value)? true: false;	}

		public static bool	operator >  ( SecValueFloat lhs, SecValueFloat rhs)	{	return (lhs.Value >rhs.Value)? true: false;	}
		public static bool	operator >  ( SecValueFloat lhs, SecValueInt32 rhs)	{	return (lhs.Value >rhs.Value)? true: false;	}
		public static bool	operator >  ( SecValueFloat lhs, SecValueInt64 rhs)	{	return (lhs.Value >rhs.Value)? true: false;	}
		public static bool	operator >  ( SecValueFloat lhs, SecValueDouble rhs){	return (lhs.Value >rhs.Value)? true: false;	}

		public static bool	operator <= ( SecValueFloat lhs, SecValueFloat rhs)	{	return (lhs.Value<=rhs.Value)? true: false;	}
		public static bool	operator <= ( SecValueFloat lhs, SecValueInt32 rhs)	{	return (lhs.Value<=rhs.Value)? true: false;	}
		public static bool	operator <= ( SecValueFloat lhs, SecValueInt64 rhs)	{	return (lhs.Value<=rhs.Value)? true: false;	}
		public static bool	operator <= ( SecValueFloat lhs, SecValueDouble rhs){	return (lhs.Value<=rhs.Value)? true: false;	}

		public static bool	operator >= ( SecValueFloat lhs, SecValueFloat rhs)	{	return (lhs.Value >=rhs.Value)? true: false;	}
		public static bool	operator >= ( SecValueFloat lhs, SecValueInt32 rhs)	{	return (lhs.Value >=rhs.Value)? true: false;	}
		public static bool	operator >= ( SecValueFloat lhs, SecValueInt64 rhs)	{	return (lhs.Value >=rhs.Value)? true: false;	}
		public static bool	operator >= ( SecValueFloat lhs, SecValueDouble rhs){	return (lhs.Value >=rhs.Value)? true: false;	}


		/// <summary>
		/// Each binary operator copies lhs through the copy constructor and writes the result into
		/// the copy, so lhs and rhs are unchanged; SecValueDouble operands are narrowed to float
		/// before the operation.
		/// </summary>
		public static SecValueFloat	operator + ( SecValueFloat lhs, SecValueFloat rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value + rhs.Value; return clone;	}
		public static SecValueFloat	operator + ( SecValueFloat lhs, SecValueInt32 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value + rhs.Value; return clone;	}
		public static SecValueFloat	operator + ( SecValueFloat lhs, SecValueInt64 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value + rhs.Value; return clone;	}
		public static SecValueFloat	operator + ( SecValueFloat lhs, SecValueDouble rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value + (float)rhs.Value; return clone;	}
		public static SecValueFloat	operator + ( SecValueFloat lhs, float rhs)			{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value + rhs; return clone;	}
		/// <summary>
		/// With a plain float on the left, the result is a plain float, not a SecValueFloat.
		/// </summary>
		public static float			operator + ( float lhs, SecValueFloat rhs)			{	return rhs.Value + lhs;	}

		public static SecValueFloat	operator - ( SecValueFloat lhs, SecValueFloat rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value - rhs.Value; return clone;	}
		public static SecValueFloat	operator - ( SecValueFloat lhs, SecValueInt32 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value - rhs.Value; return clone;	}
		public static SecValueFloat	operator - ( SecValueFloat lhs, SecValueInt64 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value - rhs.Value; return clone;	}
		public static SecValueFloat	operator - ( SecValueFloat lhs, SecValueDouble rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value - (float)rhs.Value; return clone;	}
		public static SecValueFloat	operator - ( SecValueFloat lhs, float rhs)			{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value - rhs; return clone;	}
		/// <summary>
		/// Operand order is kept, so 10f - x with x at 4 gives 6, not -6.
		/// </summary>
		public static float			operator - ( float lhs, SecValueFloat rhs)			{	return lhs - rhs.Value;	}

		public static SecValueFloat	operator * ( SecValueFloat lhs, SecValueFloat rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value * rhs.Value; return clone;	}
		public static SecValueFloat	operator * ( SecValueFloat lhs, SecValueInt32 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value * rhs.Value; return clone;	}
		public static SecValueFloat	operator * ( SecValueFloat lhs, SecValueInt64 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value * rhs.Value; return clone;	}
		public static SecValueFloat	operator * ( SecValueFloat lhs, SecValueDouble rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value * (float)rhs.Value; return clone;	}
		public static SecValueFloat	operator * ( SecValueFloat lhs, float rhs)			{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value * rhs; return clone;	}
		public static float			operator * ( float lhs, SecValueFloat rhs)			{	return rhs.Value * lhs;	}

		public static SecValueFloat	operator / ( SecValueFloat lhs, SecValueFloat rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value / rhs.Value; return clone;	}
		public static SecValueFloat	operator / ( SecValueFloat lhs, SecValueInt32 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value / rhs.Value; return clone;	}
		public static SecValueFloat	operator / ( SecValueFloat lhs, SecValueInt64 rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value / rhs.Value; return clone;	}
		public static SecValueFloat	operator / ( SecValueFloat lhs, SecValueDouble rhs)	{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value / (float)rhs.Value; return clone;	}
		public static SecValueFloat	operator / ( SecValueFloat lhs, float rhs)			{	SecValueFloat clone = new SecValueFloat(lhs); clone.Value = clone.Value / rhs; return clone;	}
		/// <summary>
		/// Division also keeps order: 1f / x with x at 4 gives 0.25.
		/// </summary>
		public static float			operator / ( float lhs, SecValueFloat rhs)			{	return lhs / rhs.Value;	}

		// 暗黙の型変換
		public static implicit operator int(SecValueFloat rhs)
		{
			// The cast truncates toward zero: 3.7 gives 3 and -3.7 gives -3.
			return (int)rhs.Value;
		}

		// 暗黙の型変換
		public static implicit operator long(SecValueFloat rhs)
		{
			// Truncates toward zero in the same way as the int conversion.
			return (long)rhs.Value;
		}
	
		// 暗黙の型変換
		public static implicit	operator float( SecValueFloat rhs)
		{
			return rhs.Value;
		}

		// 暗黙の型変換
		public static implicit	operator double( SecValueFloat rhs)
		{
			// Widening float to double is exact, so the double equals the stored float.
			return rhs.Value;
		}

		// 暗黙の型変換
		public static implicit operator SecValueInt64(SecValueFloat rhs) 
		{ 
			// The value is truncated toward zero first, so 2.9 becomes an SecValueInt64 of 2.
			return new SecValueInt64(  (long)rhs.Value );
		}

		// 暗黙の型変換
		public static implicit operator SecValueDouble(SecValueFloat rhs) 
		{ 
			return new SecValueDouble(  (double)rhs.Value );
		}

		// 暗黙の型変換
		public static implicit operator SecValueInt32(SecValueFloat rhs) 
		{ 
			// The value is truncated toward zero first, so -2.9 becomes an SecValueInt32 of -2.
			return new SecValueInt32( (int)rhs.Value);
		}

	};
}
