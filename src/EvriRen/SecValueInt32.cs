/*
 * Keeps an int so its bit pattern is never stored whole in any field: four random, disjoint bit
 * masks split the bits into four pieces, and each write puts them into the next slot of a ring.
 * Value is the only way in and out; arithmetic methods, operators, comparisons and conversions all
 * read Value, compute with a plain int and write back through Value. Binary operators copy the
 * left operand first and return the copy, so operands are never changed. Unlike the float variant,
 * the ring size is an instance field that one constructor can set.
 */
using System;
using UnityEngine;
using System.Runtime.InteropServices;


namespace EvriRen
{
	public class SecValueInt32
	{
		const int PARTS_NUM = 4;
		/// <summary>
		/// Slot count, held in an instance field rather than a constant; only the float constructor
		/// changes it, so the int and copy constructors keep 5.
		/// </summary>
		int VARS = 5;

		/// <summary>
		/// Overlays int and uint at offset 0 so the bits can be masked as unsigned; for example, -1
		/// written as sval reads back as uval 0xFFFFFFFF.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)] 
		private struct unionValue
		{ 
			[FieldOffset(0)] 
			public int		sval; 
			[FieldOffset(0)] 
			public uint		uval; 
		} 

		private uint[]			parts;

		// キーに対して実数値を書き込むための疑似乱数。
		// バッファを回すようにして、連続して値が書き込まれないようにして、
		// 値の変化からでもメモリを改竄されないようにする
		private struct SecVar
		{
			public uint[] 	nums;
		};
		private SecVar[]		vars;
		private int				var_idx;

		/// <summary>
		/// A parameterless new SecValueInt32() resolves here with fVal 5. An int argument picks the
		/// next constructor, but a float argument lands here and is truncated to a slot count (5.9
		/// gives 5), with Value left at 0. fVal must be at least 1; any smaller value makes slot
		/// setup or the first Value access throw.
		/// </summary>
		public SecValueInt32( float fVal = 5)
		{
			// This must come before prepareVars, which sizes the slot array from VARS.
			VARS = (int)fVal;

			prepareParts();
			prepareVars();
			var_idx = 0;
		}

		/// <summary>
		/// Writes value into slot 1 of the default 5 slots.
		/// </summary>
		public SecValueInt32( int value)
		{
			prepareParts();
			prepareVars();
			var_idx = 0;
			Value = value;
		}	

		/// <summary>
		/// The slot count is not copied: the copy uses 5 slots whatever the source had. A null
		/// source throws when clone.parts is read.
		/// </summary>
		public SecValueInt32( SecValueInt32 clone)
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
		/// Keeps reference equality, whereas operator == compares Value, so two distinct objects
		/// holding 7 are == but not Equals.
		/// </summary>
		public override bool Equals(System.Object obj)
		{
			return base.Equals(obj);
		}
		
		/// <summary>
		/// Multiplies the masks as ints, wrapping on overflow, then multiplies by Value; a Value of
		/// 0 gives a hash of 0 whatever the masks.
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
			hash *= Value; 
			return hash;
		}

		// -------------------------------------------------------------------------
		// とりあえず、使ってるものはオーバーロードだけで実装。
		// 演算してからImplicit Conversion。
		// ・初めから演算して代入しない。キャストは代入してから。

		public int Value
		{
			// The next slot is chosen before the bits are stored, and var_idx moves only after all
			// four pieces are written. Example: with 6 (0b0110), where bit 1 is in mask 2 and bit
			// 2 is in mask 0, nums[0] gets 4, nums[2] gets 2 and the rest get 0.
			set 
			{
				unionValue	unionvalue = new unionValue();
				int			idx = (var_idx+1)%VARS;
				unionvalue.sval = value;
				for( int i=0; i<PARTS_NUM; i++)
				{
					vars[idx].nums[i] = unionvalue.uval & parts[i];
				}

				var_idx = idx;
			}
			// ORs the current slot's pieces back into uval and reads them as sval, so a negative
			// value comes back with its sign intact.
			get
			{
				unionValue	v = new unionValue();
				v.uval = 0;
				for( int i=0; i<PARTS_NUM; i++)
				{
					v.uval |= vars[var_idx].nums[i];
				}
				return v.sval;
			}
		}


		/// <summary>
		/// Deals the 32 bit positions out as 8 per mask, retrying random draws that hit a position
		/// already marked in check, so the masks end up disjoint and together cover every bit. The
		/// seed is the whole seconds since startup.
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
		/// Allocates VARS slots of PARTS_NUM zeroed pieces each, using whatever VARS holds at the
		/// time of the call.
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
		/// var_idx; the getter only ORs the pieces, so it rebuilds the same value.
		/// </summary>
		private void cheapCopy( SecValueInt32 rhs)
		{
			int idx = (var_idx + 1) % VARS;
			for( int i=0; i<PARTS_NUM; i++)
			{
				vars[idx].nums[i] = rhs.vars[rhs.var_idx].nums[i];
			}

			var_idx = idx;
		}

		/// <summary>
		/// Add, Sub, Mul and Div work in int, so overflow wraps in the default unchecked context
		/// (int.MaxValue + 1 gives int.MinValue); Div truncates toward zero and throws
		/// DivideByZeroException on 0.
		/// </summary>
		public void Add( int rhs)
		{
			int val = Value + rhs;
			Value = val;
		}

		public void Sub( int rhs)
		{
			int val = Value - rhs;
			Value = val;
		}
		public void Mul( int rhs)
		{
			int val = Value * rhs;
			Value = val;
		}
		public void Div( int rhs)
		{
			int val = Value / rhs;
			Value = val;
		}

		// -------------------------------------------------------------------------
		// Operator Overload

		public static bool	operator == ( SecValueInt32 lhs, SecValueInt32 rhs)	{	return (lhs.Value==rhs.Value)? true: false;	}
		/// <summary>
		/// The int side is widened to the other side's type: long against SecValueInt64, float
		/// against SecValueFloat and double against SecValueDouble. Any null operand throws when
		/// its Value is read.
		/// </summary>
		public static bool	operator == ( SecValueInt32 lhs, SecValueInt64 rhs)	{	return (lhs.Value==rhs.Value)? true: false;	}
		public static bool	operator == ( SecValueInt32 lhs, SecValueFloat rhs)	{	return (lhs.Value==rhs.Value)? true: false;	}
		public static bool	operator == ( SecValueInt32 lhs, SecValueDouble rhs){	return (lhs.Value==rhs.Value)? true: false;	}

		public static bool	operator != ( SecValueInt32 lhs, SecValueInt32 rhs)	{	return (lhs.Value!=rhs.Value)? true: false;	}
		public static bool	operator != ( SecValueInt32 lhs, SecValueInt64 rhs)	{	return (lhs.Value!=rhs.Value)? true: false;	}
		public static bool	operator != ( SecValueInt32 lhs, SecValueFloat rhs)	{	return (lhs.Value!=rhs.Value)? true: false;	}
		public static bool	operator != ( SecValueInt32 lhs, SecValueDouble rhs){	return (lhs.Value!=rhs.Value)? true: false;	}

		public static bool	operator <  ( SecValueInt32 lhs, SecValueInt32 rhs)	{	return (lhs.Value <rhs.Value)? true: false;	}
		public static bool	operator <  ( SecValueInt32 lhs, SecValueFloat rhs)	{	return (lhs.Value <rhs.Value)? true: false;	}
		public static bool	operator <  ( SecValueInt32 lhs, SecValueInt64 rhs)	{	return (lhs.Value <rhs.Value)? true: false;	}
		public static bool	operator <  ( SecValueInt32 lhs, SecValueDouble rhs){	return (lhs.Value <rhs.Value)? true: false;	}

		public static bool	operator >  ( SecValueInt32 lhs, SecValueFloat rhs)	{	return (lhs.Value >rhs.Value)? true: false;	}
		public static bool	operator >  ( SecValueInt32 lhs, SecValueInt32 rhs)	{	return (lhs.Value >rhs.Value)? true: false;	}
		public static bool	operator >  ( SecValueInt32 lhs, SecValueInt64 rhs)	{	return (lhs.Value >rhs.Value)? true: false;	}
		public static bool	operator >  ( SecValueInt32 lhs, SecValueDouble rhs){	return (lhs.Value >rhs.Value)? true: false;	}

		public static bool	operator <= ( SecValueInt32 lhs, SecValueFloat rhs)	{	return (lhs.Value<=rhs.Value)? true: false;	}
		public static bool	operator <= ( SecValueInt32 lhs, SecValueInt32 rhs)	{	return (lhs.Value<=rhs.Value)? true: false;	}
		public static bool	operator <= ( SecValueInt32 lhs, SecValueInt64 rhs)	{	return (lhs.Value<=rhs.Value)? true: false;	}
		public static bool	operator <= ( SecValueInt32 lhs, SecValueDouble rhs){	return (lhs.Value<=rhs.Value)? true: false;	}

		public static bool	operator >= ( SecValueInt32 lhs, SecValueFloat rhs)	{	return (lhs.Value >=rhs.Value)? true: false;	}
		public static bool	operator >= ( SecValueInt32 lhs, SecValueInt32 rhs)	{	return (lhs.Value >=rhs.Value)? true: false;	}
		public static bool	operator >= ( SecValueInt32 lhs, SecValueInt64 rhs)	{	return (lhs.Value >=rhs.Value)? true: false;	}
		public static bool	operator >= ( SecValueInt32 lhs, SecValueDouble rhs){	return (lhs.Value >=rhs.Value)? true: false;	}


		/// <summary>
		/// Each operator copies lhs through the copy constructor, writes the result into the copy
		/// and returns it, leaving both operands unchanged.
		/// </summary>
		public static SecValueInt32	operator + ( SecValueInt32 lhs, SecValueInt32 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value + rhs.Value; return clone;	}
		/// <summary>
		/// Right operands of type Int64, float or double are cast to int before the operation, and
		/// the float and double casts truncate toward zero, so 7 plus a SecValueFloat of 2.9 gives
		/// 9.
		/// </summary>
		public static SecValueInt32	operator + ( SecValueInt32 lhs, SecValueInt64 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value + (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator + ( SecValueInt32 lhs, SecValueFloat rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value + (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator + ( SecValueInt32 lhs, SecValueDouble rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value + (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator + ( SecValueInt32 lhs, int rhs)			{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value + rhs; return clone;	}
		public static int			operator + ( int lhs, SecValueInt32 rhs)			{	return rhs.Value + lhs;	}

		public static SecValueInt32	operator - ( SecValueInt32 lhs, SecValueInt32 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value - rhs.Value; return clone;	}
		public static SecValueInt32	operator - ( SecValueInt32 lhs, SecValueInt64 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value - (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator - ( SecValueInt32 lhs, SecValueFloat rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value - (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator - ( SecValueInt32 lhs, SecValueDouble rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value - (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator - ( SecValueInt32 lhs, int rhs)			{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value - rhs; return clone;	}
		public static int			operator - ( int lhs, SecValueInt32 rhs)			{	return lhs - rhs.Value;	}

		public static SecValueInt32	operator * ( SecValueInt32 lhs, SecValueInt32 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value * rhs.Value; return clone;	}
		public static SecValueInt32	operator * ( SecValueInt32 lhs, SecValueInt64 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value * (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator * ( SecValueInt32 lhs, SecValueFloat rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value * (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator * ( SecValueInt32 lhs, SecValueDouble rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value * (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator * ( SecValueInt32 lhs, int rhs)			{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value * rhs; return clone;	}
		public static int			operator * ( int lhs, SecValueInt32 rhs)			{	return rhs.Value * lhs;	}

		public static SecValueInt32	operator / ( SecValueInt32 lhs, SecValueInt32 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value / rhs.Value; return clone;	}
		public static SecValueInt32	operator / ( SecValueInt32 lhs, SecValueInt64 rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value / (int)rhs.Value; return clone;	}
		/// <summary>
		/// Because the float is truncated first, dividing by a SecValueFloat of 0.5 divides by 0
		/// and throws DivideByZeroException.
		/// </summary>
		public static SecValueInt32	operator / ( SecValueInt32 lhs, SecValueFloat rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value / (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator / ( SecValueInt32 lhs, SecValueDouble rhs)	{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value / (int)rhs.Value; return clone;	}
		public static SecValueInt32	operator / ( SecValueInt32 lhs, int rhs)			{	SecValueInt32 clone = new SecValueInt32(lhs); clone.Value = clone.Value / rhs; return clone;	}
		/// <summary>
		/// An int on the left gives a plain int in the original order: 7 / x with x at 2 gives 3.
		/// </summary>
		public static int			operator / ( int lhs, SecValueInt32 rhs)			{	return lhs / rhs.Value;	}

		// 暗黙の型変換
		public static implicit operator int(SecValueInt32 rhs) 
		{ 
			return rhs.Value;
		}

		// 暗黙の型変換
		public static implicit operator long(SecValueInt32 rhs) 
		{ 
			// Widening int to long is exact.
			return rhs.Value;
		}

		// 暗黙の型変換
		public static implicit operator float(SecValueInt32 rhs) 
		{ 
			// Above 2^24 the float can lose precision: 16777217 converts to 16777216.
			return rhs.Value;
		}

		// 暗黙の型変換
		public static implicit operator double(SecValueInt32 rhs) 
		{ 
			return rhs.Value;
		}

		// 暗黙の型変換
		public static implicit operator SecValueInt64(SecValueInt32 rhs) 
		{ 
			return new SecValueInt64(  (long)rhs.Value );
		}

		// 暗黙の型変換
		public static implicit operator SecValueFloat(SecValueInt32 rhs) 
		{ 
			// Uses the same int-to-float conversion as above, so the same precision loss applies
			// to large values.
			return new SecValueFloat(  (float)rhs.Value );
		}

		// 暗黙の型変換
		public static implicit operator SecValueDouble(SecValueInt32 rhs) 
		{ 
			return new SecValueDouble(  (double)rhs.Value );
		}

	};
}
