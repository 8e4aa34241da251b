// Stand-in for the MetroFramework UI library: its Interfaces namespace, which SelneVex's FrmPrincipal.ComponentesColunasGrades.cs names
// in a using; nothing calls a member of it, so the contract is left empty.
namespace MetroFramework.Interfaces
{
    public interface IMetroControl
    {
    }
}
