/*
 * Pairs an XNP link description, fixed at construction, with PIN and PUK codes that can be changed
 * later.
 */
using Brimeto.Xnp.Wrapper;

namespace Brimeto.Ssi.Driver.XNPCommon
{
  internal class LinkInfo
  {
    public LinkInfo(XnpLinkInfo xnpLinkInfo, string pin, string puk)
    {
      XnpLinkInfo = xnpLinkInfo;
      Pin = pin;
      Puk = puk;
    }

    public string Pin { get; set; }

    public string Puk { get; set; }

    public XnpLinkInfo XnpLinkInfo { get; private set; }
  }
}
