/*
 * Wraps a native web view plugin. Create returns null when the plugin cannot be created.
 * SetViewRect maps logical coordinates through the GameView offset and scale before passing the
 * rectangle to the plugin, and the remaining methods forward directly to it.
 */
using native;
using kairo.unity.ui;
using surface;

namespace main
{
  public class WebBox
  {
    public WebBox()
    {
      WebBoxPlugin.Create();
    }

    public static WebBox Create()
    {
      var ret = WebBoxPlugin.Create();
      if (!ret)
        return null;
      return new WebBox();
    }

    public void SetViewRect(int x, int y, int width, int height)
    {
      SetViewRect(null, x, y, width, height);
    }

    public void SetViewRect(Graphics g, int x, int y, int width, int height)
    {
      if (g != null)
      {
        x += g.GetOriginX();
        y += g.GetOriginY();
      }

      GameView view = GameView.GetInstance();
      // The scale ratio is a percentage, and 0.01 offsets float error before truncation: with
      // ratio 200, x 10 and view X 0, the result is 20.
      x = view.GetX() + (int)(x * view.GetScaleRatio() / 100.0f + 0.01f);
      y = view.GetY() + (int)(y * view.GetScaleRatio() / 100.0f + 0.01f);
      width = (int)(width * view.GetScaleRatio() / 100.0f + 0.01f);
      height = (int)(height * view.GetScaleRatio() / 100.0f + 0.01f);
      WebBoxPlugin.SetViewRect(x, y, width, height);
    }

    public void LoadUrl(string url)
    {
      WebBoxPlugin.LoadUrl(url);
    }

    public void Dispose()
    {
      WebBoxPlugin.Dispose();
    }

    public bool Visible()
    {
      return WebBoxPlugin.Visible();
    }

    public void SetVisible(bool visible)
    {
      WebBoxPlugin.SetVisible(visible);
    }
  }
}
