/*
 * Screen anchors for placing an ad: four corners, top, bottom and centre.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition {
        Top, Bottom, TopLeft, TopRight, BottomLeft, BottomRight, Center
    }
}
