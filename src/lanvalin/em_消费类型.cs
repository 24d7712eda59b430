/*
 * Three members valued 0 to 2; 开户消费 is the default value.
 */
namespace lanvalin
{
    public enum em_消费类型
    {
        开户消费,
        普通或储值消费,
        计次消费
    }
}
