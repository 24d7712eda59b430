/*
 * Three members valued 0 to 2; 消费积分 is the default.
 */
namespace lanvalin
{
    public enum em_兑换类型
    {
        消费积分,
        兑换积分,
        办卡积分
    }
}
