/// <summary>
/// Auction categories, listed by BrowsePanel through Enum.GetValues; the values are the ones
/// Helpers.GetAuctionTypeString names. 0 is the category with no sub-menu.
/// </summary>
public enum Auction_Type
{
    All = 0,
    Type2 = 2,
    Type3 = 3,
    Type4 = 4,
    Type5 = 5,
    Type6 = 6,
}
