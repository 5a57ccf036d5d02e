/*
 * Translates the purchase product enum to store product ID strings and back, overriding the base
 * product description class. GetMarketID and GetProduct hold the same thirteen enum-to-string
 * pairs in mirrored switches. Adding or renaming a product therefore means editing both switches
 * so the round trip still matches.
 */
namespace IAP
{
    public class IAPAndroidDesc : Purchaser.IAPProductDesc
    {
        public IAPAndroidDesc()
        {
        }

        //products desc
        public override string GetMarketID(Purchaser.IAPProduct product)
        {
            // Each listed enum value returns a fixed lowercase ID. GetProduct recognizes only
            // these exact spellings, so a change here needs the same change there.
            switch (product) {
                case Purchaser.IAPProduct.GEM20:
                    return "gem20";
                case Purchaser.IAPProduct.GEM100:
                    return "gem100";
                case Purchaser.IAPProduct.GEM220:
                    return "gem220";
                case Purchaser.IAPProduct.GEM480:
                    return "gem480";
                case Purchaser.IAPProduct.GEM1300:
                    return "gem1300";
                case Purchaser.IAPProduct.GEM2800:
                    return "gem2800";
                case Purchaser.IAPProduct.PACKAGE_FAIRY_1:
                    return "package.fairy.1";
                case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_1:
                    return "package.battlesupport.1";
                case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_2:
                    return "package.battlesupport.2";
                case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_3:
                    return "package.battlesupport.3";
                case Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_4:
                    return "package.battlesupport.4";
                case Purchaser.IAPProduct.PACKAGE_EVENT_1:
                    return "package.event.1";
                case Purchaser.IAPProduct.PACKAGE_FAIRY_2:
                    return "package.fairy.2";
            }
            // Any IAPProduct value without a case above gets an empty string instead of an
            // exception, so callers should check for it.
            return string.Empty;
        }

        //IDtoEnum
        public override Purchaser.IAPProduct GetProduct(string marketId)
        {
            // A C# string switch compares exactly and case-sensitively, so "Gem20" matches
            // nothing. A null marketId matches no case and falls through without throwing.
            switch (marketId) {
                case "gem20":
                    return Purchaser.IAPProduct.GEM20;
                case "gem100":
                    return Purchaser.IAPProduct.GEM100;
                case "gem220":
                    return Purchaser.IAPProduct.GEM220;
                case "gem480":
                    return Purchaser.IAPProduct.GEM480;
                case "gem1300":
                    return Purchaser.IAPProduct.GEM1300;
                case "gem2800":
                    return Purchaser.IAPProduct.GEM2800;
                case "package.fairy.1":
                    return Purchaser.IAPProduct.PACKAGE_FAIRY_1;
                case "package.battlesupport.1":
                    return Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_1;
                case "package.battlesupport.2":
                    return Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_2;
                case "package.battlesupport.3":
                    return Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_3;
                case "package.battlesupport.4":
                    return Purchaser.IAPProduct.PACKAGE_BATTLESUPPORT_4;
                case "package.event.1":
                    return Purchaser.IAPProduct.PACKAGE_EVENT_1;
                case "package.fairy.2":
                    return Purchaser.IAPProduct.PACKAGE_FAIRY_2;
            }
            // Unrecognized or null IDs come back as GEM100. For example, GetProduct("gem50")
            // returns GEM100, the same result as GetProduct("gem100"), so the return value alone
            // cannot tell the two apart.
            return Purchaser.IAPProduct.GEM100;
        }
    }
}
