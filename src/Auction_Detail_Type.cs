/// <summary>
/// Auction sub-categories, listed by BrowsePanel through Enum.GetValues and grouped by their first digit;
/// the values are the ones Helpers.GetAuctionTypeString names.
/// </summary>
public enum Auction_Detail_Type
{
    Detail101 = 101,
    Detail102 = 102,
    Detail103 = 103,
    Detail501 = 501,
    Detail502 = 502,
    Detail503 = 503,
    Detail504 = 504,
    Detail505 = 505,
    Detail601 = 601,
    Detail602 = 602,
    Detail603 = 603,
    Detail604 = 604,
    Detail605 = 605,
    Detail606 = 606,
    Detail607 = 607,
    Detail608 = 608,
    Detail609 = 609,
    Detail610 = 610,
    Detail611 = 611,
}
