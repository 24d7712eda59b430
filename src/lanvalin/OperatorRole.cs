/*
 * Two members: 管理员 is 0 and the default, 操作员 is 1.
 */
namespace lanvalin
{
    public enum OperatorRole
    {
        管理员,
        操作员
    }
}
