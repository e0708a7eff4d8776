// Stand-in for the QR code encoder of MessagingToolkit.QRCode (outside code that no package
// registry serves): only the members the label drawing calls, handing the encoding on to the
// QRCoder package.
using System.Drawing;
using System.Text;
using QRCoder;

namespace MessagingToolkit.QRCode.Codec
{
    public class QRCodeEncoder
    {
        public enum ERROR_CORRECTION { L, M, Q, H }

        public QRCodeEncoder()
        {
            QRCodeErrorCorrect = ERROR_CORRECTION.M;
            QRCodeScale = 4;
        }

        public ERROR_CORRECTION QRCodeErrorCorrect { get; set; }

        /// <summary>
        /// 1 to 40; 0 lets the encoder take the smallest version that holds the text.
        /// </summary>
        public int QRCodeVersion { get; set; }

        /// <summary>
        /// Pixels per module.
        /// </summary>
        public int QRCodeScale { get; set; }

        public Bitmap Encode(string content, Encoding encoding)
        {
            QRCodeGenerator.ECCLevel level = (QRCodeGenerator.ECCLevel)(int)QRCodeErrorCorrect;
            bool utf8 = encoding != null && encoding.WebName == "utf-8";
            using (QRCodeGenerator generator = new QRCodeGenerator())
            using (QRCodeData data = generator.CreateQrCode(content ?? string.Empty, level, utf8, false,
                QRCodeGenerator.EciMode.Default, QRCodeVersion > 0 ? QRCodeVersion : -1))
            using (QRCoder.QRCode code = new QRCoder.QRCode(data))
                return code.GetGraphic(QRCodeScale);
        }
    }
}
