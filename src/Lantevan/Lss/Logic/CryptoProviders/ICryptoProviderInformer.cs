/*
 * Lists the crypto providers installed on the machine.
 */
using System.Collections.Generic;

namespace Lantevan.Lss.Logic.CryptoProviders
{
  public interface ICryptoProviderInformer
  {
    IList<ICryptoProvider> GetAll();
  }
}
