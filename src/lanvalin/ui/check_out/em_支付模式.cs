/*
 * Two members: 正常支付 is 0 and the default, 交费支付 is 1.
 */
namespace lanvalin.ui.check_out
{
    public enum em_支付模式
    {
        正常支付,
        交费支付
    }
}
