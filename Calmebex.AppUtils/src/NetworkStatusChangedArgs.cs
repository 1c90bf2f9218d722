/*
 * Declares the callback signature used for network status change notifications.
 */
namespace Calmebex.AppUtils
{
    public delegate void NetworkStatusChangedHandler(object sender, NetworkStatusChangedArgs e);
}
