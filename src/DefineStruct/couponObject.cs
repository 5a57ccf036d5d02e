/*
 * Holds the details of one coupon: its text, when it expires, the product type and how many of
 * that product it gives.
 */
using UnityEngine;
using DefineEnum;
using System;

namespace DefineStruct
{
	//쿠폰관련 정보
	public class couponObject{
		public string strCouponText;
		public DateTime dateTimeLimit;
		public DefineEnum.CouponProductType ProductType;
		public int ProductCount;
	}
}
