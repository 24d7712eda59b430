/*
 * Single member 无卡客户, valued 0, so it is the default value.
 */
namespace lanvalin
{
    public enum em_级别基类
    {
        无卡客户
    }
}
