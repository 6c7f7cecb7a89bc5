/*
 * Holds a server's environment, host name, port and configured pin strings, and exposes those
 * strings through a property that builds a cached copy once, with two fixed strings added at the
 * end.
 */
using System;

namespace TorsaNix.Network
{
    [Serializable]
    public class ScalableServerCredentials
    {
        public ScalableServerEnvironment scalableServerEnvironment;
        public string HostName;
        public int HostPort;

        /// <summary>
        /// Read only when PinPublicKeys first builds its cache, so later changes here are not seen.
        /// </summary>
        public string[] _pinPublicKeys;
        private string[] _pinPublicKeysInternal;
        public string[] PinPublicKeys
        {
            get
            {
                // Rebuilds only while the cache is missing. Because the two fixed entries are
                // always added, the result is never empty. For example, three configured strings
                // give five entries, with the fixed ones at indexes 3 and 4.
                if (_pinPublicKeysInternal == null || _pinPublicKeysInternal.Length == 0)
                {
                    _pinPublicKeysInternal = new string[_pinPublicKeys.Length + 2];
                    for (int i = 0; i < _pinPublicKeys.Length; i++)
                    {
                        _pinPublicKeysInternal[i] = _pinPublicKeys[i];
                    }
                    _pinPublicKeysInternal[_pinPublicKeys.Length] = "3082010A0282010100E6AF2BB1C760F648745147D88C81A1AAE2140BC8B436E8D1AAEC925B99BF67F647ADF93B82173CCD0F077870C182CEA634D978C68A4B5E7C2E8599FAADC84F83C475541A97563F20673155528CD283D4CF320D0183341578A77FD0DC77E9320B69E7D3337DA2C196752C3E95E1343D95786F2F4241F9E1F3260085CE4F17CE18867B1EB498EA0D8B37A5B53C145CEFE9AD1B894C4463D20926BB8D30F5F285D20F9A55328F7494C4E3E2780579A269FB0115028AEFF854D8D551304BD3539E33055661D807256FAAAC789E0120C5207A96FE1359F790ABC9DAD7D048DAAF0B312A5EE861466E6BD93DAE0C5B0EB6AC5AE67F28F31225C3751E765D080A563A2D0203010001";
                    _pinPublicKeysInternal[_pinPublicKeys.Length + 1] = "3082010A0282010100D5EE9D6B5DB03E6543D2B8B450CCD260B884E277C2B95CE39DF42C16435088747F3EA29D2257F90223A904A4357274D513AA84638AFA335F5A44BA1ED5F20CCBB158F69D7F96DAF9A021C574CD3A6E7312F979559B19FEE73FFDCE946C9AABB2FE8E63435B98866C97004141C92458F213C796664BDD501A2D7FEF3A6E14D018844FBE64F7FC7C46FA76B27F3A8F9DB3953E5974B867DCE404F0134722E71E4C3B8E5EC544C40452ADB6B5F2B205C2D0C6D95F21B9444F06AA61EE13D059EA7229AF2F1BC64F749DDB99D8B6997B1620DBF1720C7DB55D02D8A48B9ADD2FA4E112E4BFDDE7BAE5DB320527B7FC2B67C7922C4E371285D468A837A08175B0DB350203010001";
                }
                // Returns the cached array itself, so a caller that writes into it changes what
                // later reads see.
                return _pinPublicKeysInternal;
            }
        }
    }
}
