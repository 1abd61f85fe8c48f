/*
 * Three product types numbered from 1, so 0 matches none.
 */
namespace Calravex.Utils.System
{
    public enum WindowsProductType
    {
        Workstation = 1,
        DomainController = 2,
        Server = 3,
    }
}
