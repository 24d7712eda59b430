namespace lanvalin
{
    public enum oc_vip_UserDict
    {
        普通会员
    }

    /// <summary>
    /// 性别, 与会员窗口性别下拉框的项同序
    /// </summary>
    public enum oc_Sex
    {
        男,
        女
    }

    /// <summary>
    /// 生日历法, 与会员窗口历法下拉框的项同序
    /// </summary>
    public enum s_CalendarType
    {
        阴历,
        阳历
    }
}
