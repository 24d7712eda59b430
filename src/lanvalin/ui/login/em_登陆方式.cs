/*
 * Two members: 启动登陆 is 0 and the default, 交班登陆 is 1.
 */
namespace lanvalin.ui.login
{
    public enum em_登陆方式
    {
        启动登陆,
        交班登陆
    }
}
