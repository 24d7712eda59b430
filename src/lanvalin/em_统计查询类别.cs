/*
 * Nine members valued 0 to 8; 今天 is default, 时间条件 is 8.
 */
namespace lanvalin
{
    public enum em_统计查询类别
    {
        今天,
        昨天,
        前天,
        七天,
        三十天,
        本月,
        上月,
        所有,
        时间条件
    }
}
