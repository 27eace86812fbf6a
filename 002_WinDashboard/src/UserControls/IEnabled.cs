/*
 * Contract for types that expose a readable and writable enabled flag.
 */
namespace WinDashboard.UserControls
{
    interface IEnabled
    {
        bool IsEnabled { get; set; }
    }
}
