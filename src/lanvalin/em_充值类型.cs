/*
 * Two members: 储值卡 is 0 and the default, 计次卡 is 1.
 */
namespace lanvalin
{
    public enum em_充值类型
    {
        储值卡,
        计次卡
    }
}
