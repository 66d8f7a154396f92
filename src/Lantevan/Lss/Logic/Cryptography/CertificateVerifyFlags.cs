/*
 * The checks that a certificate verification makes. NoChecks and Nothing are other names of None,
 * ValidForSign another name of All: the dialogs call each of them.
 */
using System;

namespace Lantevan.Lss.Logic.Cryptography
{
  [Flags]
  public enum CertificateVerifyFlags
  {
    None = 0,
    NoChecks = None,
    Nothing = None,
    ChainCheck = 1,
    TimeCheck = 2,
    TimeStampCheck = 4,
    All = ChainCheck | TimeCheck | TimeStampCheck,
    ValidForSign = All
  }
}
