/*
 * Four WebRTC IP handling policies, each pairing a fixed number with a lowercase Description
 * string, so either the integer or the text form can be used.
 */
using System.ComponentModel;

namespace TorroVia.Core.Enums
{
    public enum WebRtcIpHandlingPolicy
    {
        [Description("default")]
        Default = 0,
        [Description("default_public_and_private_interfaces")]
        DefaultPublicAndPrivateInterfaces = 1,
        [Description("default_public_interface_only")]
        DefaultPublicInterfaceOnly = 2,
        [Description("disable_non_proxied_udp")]
        DisableNonProxiedUdp = 3
    }
}
