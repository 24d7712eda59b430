/*
 * Two members: add is 0 and the default, edit is 1.
 */
namespace lanvalin
{
    public enum em_AddMode
    {
        add,
        edit
    }
}
