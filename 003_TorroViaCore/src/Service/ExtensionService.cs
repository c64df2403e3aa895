/*
 * Answers whether an extension type is installed in one browser or in all configured browsers,
 * using the registered IExtension objects.
 */
using TorroVia.Core.Enums;
using TorroVia.Core.Interfaces;

namespace TorroVia.Core.Service; 

public sealed class ExtensionService {
  private readonly List<IExtension> _extensions;
  private readonly List<IBrowser> _browsers;

  public ExtensionService(List<IExtension> extensions, List<IBrowser> browsers) {
    _extensions = extensions;
    _browsers = browsers;
  }

  /// <summary>
  /// First throws InvalidOperationException when no extension matches both the browser type and the
  /// extension type.
  /// </summary>
  public bool IsExtensionInstalled(ExtensionType extensionType, BrowserType browserType) =>
      _extensions.First(e => e.GetBrowserType().Equals(browserType) && e.GetExtensionType().Equals(extensionType)).IsInstalled();

  /// <summary>
  /// True only if every configured browser has the extension; an empty browser list gives true.
  /// </summary>
  public bool IsExtensionInstalled(ExtensionType extensionType) => _browsers.All(browser => IsExtensionInstalled(extensionType, browser.BrowserType!));
}
