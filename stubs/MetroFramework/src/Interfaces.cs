// Stand-in for the MetroFramework UI library: the styling contract shared by its controls.
namespace MetroFramework.Interfaces
{
    public interface IMetroControl
    {
        MetroColorStyle Style { get; set; }
        MetroThemeStyle Theme { get; set; }
        bool UseSelectable { get; set; }
    }
}
