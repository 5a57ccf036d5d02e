/*
 * Public-field record for a package: title strings, a buy flag, a condition level and a list of
 * PackageProductInfo entries, which stays null until assigned.
 */
using System.Collections.Generic;

namespace DefineStruct
{
	//===============================================================================
	public class PackageProductData
	{
		public int							nPackageIndex;
		public string						strPackageTitle;
		public string						strPackageLittleTitle;
		public bool							bPackageBuyFlag;
		public int							nPackageConditionLevel;

		public List<PackageProductInfo>		PackageProductInfo;
	}
}
