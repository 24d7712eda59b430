/*
 * Three members valued 0 to 2; 明细 is the default value.
 */
namespace lanvalin
{
    public enum em_统计动作
    {
        明细,
        排行,
        只取数据
    }
}
