using CSCryptoLib;

namespace ValvitiaShow
{
    /// <summary>
    /// The algorithm of the first hash code shown for each file.
    /// </summary>
    public class PrimaryHash
    {
        public SupportedHashAlgo PrimaryHashFunction = SupportedHashAlgo.MD5;

        /// <summary>
        /// The algorithm's name, as the labels show it.
        /// </summary>
        public string PrimaryHashString
        {
            get { return PrimaryHashFunction.ToString(); }
        }
    }

    /// <summary>
    /// The algorithm of the second hash code shown for each file; None shows no second code.
    /// </summary>
    public class AltHash
    {
        public SupportedHashAlgo AltHashFunction = SupportedHashAlgo.SHA256;

        /// <summary>
        /// The algorithm's name, as the labels show it.
        /// </summary>
        public string AltHashString
        {
            get { return AltHashFunction.ToString(); }
        }
    }

    /// <summary>
    /// How the hex bytes of a hash code are separated: 18 is a space, any other value a backtick.
    /// </summary>
    public class HexStyle
    {
        public int Style = 18;
    }
}
