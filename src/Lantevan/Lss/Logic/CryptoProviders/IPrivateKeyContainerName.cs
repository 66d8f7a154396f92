/*
 * Where a private key is kept: the container's name and, for providers that keep keys in files,
 * its folder.
 */
using Nelibur.Sword.DataStructures;

namespace Lantevan.Lss.Logic.CryptoProviders
{
  public interface IPrivateKeyContainerName
  {
    Option<string> Folder { get; }

    string Name { get; }
  }
}
