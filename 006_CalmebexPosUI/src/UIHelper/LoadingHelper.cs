using System.Windows.Forms;

namespace Calmebex.PosUI.UIHelper
{
    /// <summary>
    /// Parameterless work callback; its result is handed back as T.
    /// </summary>
    public delegate T SplashMethod<T>();

    /// <summary>
    /// Callback receiving a status message string.
    /// </summary>
    public delegate void SplashReturn(string message);
}
