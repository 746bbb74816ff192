/// <summary>
/// Gives each currency a fixed numeric code, 101 or 102, that reordering does not change.
/// </summary>
enum currencyType
{
    jewel = 101,//钻石
    rmb = 102//人民币
}
