/*
 * Five members valued 0 to 4; 现金 is the default value.
 */
namespace lanvalin.ui.check_out
{
    public enum em_coMode
    {
        现金,
        储值卡,
        信用卡,
        代金券,
        联合结账
    }
}
