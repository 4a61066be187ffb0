/*
 * Exercises the Obvevia library helpers, one area per test: MD5 hashing and verifying, an XML
 * round trip, CSV export of a DataView, string and date extensions, and saving files and images.
 * Each test stands alone. The file tests write under a fresh GUID-named temporary folder, so
 * repeated runs never share a folder.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

using Obvevia.Library;
using Obvevia.Library.Entensions;
using Xunit;

namespace Tests
{
    public class LibraryTests
    {
        /// <summary>
        /// Public type with public fields, whose two values the XML round trip reads back after
        /// deserializing.
        /// </summary>
        public class Item
        {
            public string Name;
            public int Count;
        }

        [Fact]
        public void Md5HashAndVerify()
        {
            Assert.Equal("900150983cd24fb0d6963f7d28e17f72", Security.GetMd5Hash("abc"));
            // Verifying accepts the upper-case hex form of the hash that GetMd5Hash returns in
            // lower case, so the comparison ignores case.
            Assert.True(Security.verifyMd5Hash("abc", "900150983CD24FB0D6963F7D28E17F72"));
            Assert.False(Security.verifyMd5Hash("abd", "900150983cd24fb0d6963f7d28e17f72"));
        }

        [Fact]
        public void XmlRoundTrip()
        {
            string xml = XmlSerializing.ToXml(new Item { Name = "pen", Count = 3 }, typeof(Item));
            var item = (Item)XmlSerializing.FromXml(xml, typeof(Item));
            Assert.Equal("pen", item.Name);
            Assert.Equal(3, item.Count);
        }

        [Fact]
        public void DataViewToCsv()
        {
            var table = new DataTable();
            table.Columns.Add("Name");
            table.Columns.Add("Note");
            table.Rows.Add("a,b", "say \"hi\"");
            table.Rows.Add(DBNull.Value, "x");
            string nl = Environment.NewLine;
            // The expected text quotes the field with a comma, doubles the inner quotes of a
            // quoted field, writes DBNull as an empty field, and ends every row, the last
            // included, with Environment.NewLine.
            Assert.Equal("Name,Note" + nl + "\"a,b\",\"say \"\"hi\"\"\"" + nl + ",x" + nl, table.DefaultView.ToCSV());
        }

        [Fact]
        public void DataTypeExtensionsConvert()
        {
            var fallback = new DateTime(2000, 1, 1);
            Assert.Equal(new DateTime(2020, 12, 31), "12/31/2020".ToDate(fallback));
            // Empty text gives back the fallback date instead of failing.
            Assert.Equal(fallback, "".ToDate(fallback));
            // Both CRLF and a lone LF are dropped with nothing put in their place.
            Assert.Equal("abc", "a\r\nb\nc".RemoveLineBreaks());
            Assert.Equal("héllo €", "héllo €".ToUTF8ByteArray().UTF8ByteArrayToString());
        }

        [Fact]
        public void SaveFileCreatesFolder()
        {
            // The nested new/ folder does not exist yet, so SaveFile has to create it.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/new/";
            FileSystemLibrary.SaveFile(dir, "f.bin", new byte[] { 1, 2, 3 });
            Assert.Equal(new byte[] { 1, 2, 3 }, File.ReadAllBytes(dir + "f.bin"));
        }

        [Fact]
        public void SaveImageAndThumbnailIntoFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()) + "/img/";
            // Unlike the SaveFile test, this one creates the folder before saving.
            Directory.CreateDirectory(dir);
            var source = new MemoryStream();
            using (var bitmap = new Bitmap(64, 48))
                bitmap.Save(source, ImageFormat.Png);

            FileSystemLibrary.SaveImage(dir, "photo.png", source.ToArray());
            FileSystemLibrary.SaveThumbnailImage(dir, "thumb.png", source.ToArray());

            // The using blocks release each saved file once its size has been read.
            using (var image = new Bitmap(dir + "photo.png"))
                Assert.Equal(new Size(64, 48), image.Size);
            using (var thumbnail = new Bitmap(dir + "thumb.png"))
                Assert.Equal(new Size(100, 100), thumbnail.Size);
        }
    }
}
