// Stand-in for a type of the mobile ads SDK: an empty class.
namespace GoogleMobileAds.Api
{
	public class CustomNativeTemplateAd
	{
	}
}
