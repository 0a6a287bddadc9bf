/*
 * Holds the header that is written alongside each save: a preview image, attach info, a product
 * name, and the serial and device code strings, which are kept as encrypted UTF-8 bytes. The
 * string accessors go through Encrypt and Decrypt, and both pass productName to BinaryLoad. So
 * productName should be set before the serial or code is stored, and left unchanged until they are
 * read back.
 */
using System;
using System.Text;
using System.Runtime.Serialization;

namespace CoreSystem
{
    [DataContract,Serializable]
    public class GameDataSaveSetHeader
    {
        [DataMember]
        public byte[] image;

        [DataMember]
        public UserSavedataAttach attache;

        /// <summary>
        /// シリアル番号
        /// </summary>
        [DataMember]
        public byte[] gameSeriale;

        /// <summary>
        /// 機器指定コード
        /// </summary>
        [DataMember]
        public byte[] eqCode;

        [DataMember]
        public string productName;

        public GameDataSaveSetHeader()
        {
            image = null;
            attache = null;
            gameSeriale = null;
            eqCode = null;
            productName = string.Empty;
        }

        /// <summary>
        /// Makes a deep copy: the byte arrays are duplicated with BlockCopy and attache goes
        /// through its copy constructor, so edits to the copy never reach d. A non-null d must have
        /// non-null image, gameSeriale and eqCode, because their lengths are read. A null d gives
        /// the same empty state as the default constructor.
        /// </summary>
        public GameDataSaveSetHeader(GameDataSaveSetHeader d)
        {
            if (d != null)
            {
                image = new byte[d.image.Length];
                System.Buffer.BlockCopy(d.image, 0, image, 0, d.image.Length);
                attache = new UserSavedataAttach(d.attache);

                gameSeriale = new byte[d.gameSeriale.Length];
                System.Buffer.BlockCopy(d.gameSeriale, 0, gameSeriale, 0, d.gameSeriale.Length);

                eqCode = new byte[d.eqCode.Length];
                System.Buffer.BlockCopy(d.eqCode, 0, eqCode, 0, d.eqCode.Length);

                productName = d.productName;
            }
            else
            {
                image = null;
                attache = null;
                gameSeriale = null;
                eqCode = null;
                productName = string.Empty;
            }
        }

        public string Decrypt(byte[] b)
        {
            return Encoding.UTF8.GetString(BinaryLoad.DecryptBytes(b, productName));
        }

        public byte[] Encrypt(string s)
        {
            return BinaryLoad.EncryptBytes(Encoding.UTF8.GetBytes(s), productName);
        }

        public string GetGameSeriale()
        {
            return Decrypt(gameSeriale);
        }

        public void SetGameSeriale(string s)
        {
            gameSeriale = Encrypt(s);
        }

        public string GetEqCode()
        {
            return Decrypt(eqCode);
        }

        public void SetEqCode(string s)
        {
            eqCode = Encrypt(s);
        }
    }
}
