using System;
using System.IO;
using System.Drawing;

namespace Obvevia.Library
{
    public class FileSystemLibrary
    {

        /// <summary>
        /// Saves an uploaded file to disk
        /// </summary>
        /// <param name="folderPath">Folder to save the image</param>
        /// <param name="fileName">File Name</param>
        /// <param name="bytes">file as byte to save</param>
        public static void SaveFile(string folderPath, string fileName, byte[] bytes)
        {
            //Check if directory exists
            if (!System.IO.Directory.Exists(folderPath))
                System.IO.Directory.CreateDirectory(folderPath);

            // folderPath is joined without a separator, so it must end with one. FileMode.Create
            // overwrites an existing file.
            FileStream outStream = new FileStream(folderPath + fileName, FileMode.Create, FileAccess.Write);
            MemoryStream inStream = new MemoryStream(bytes);

            // The file handle is released here because ReadWriteStream closes both streams.
            ReadWriteStream(inStream, outStream);
        }

        /// <summary>
        /// Copies in 256-byte chunks until Read returns 0, then closes both streams. Callers must
        /// not use either stream afterwards.
        /// </summary>
        protected static void ReadWriteStream(Stream readStream, Stream writeStream)
        {
            int Length = 256;
            Byte[] buffer = new Byte[Length];
            int bytesRead = readStream.Read(buffer, 0, Length);
            while (bytesRead > 0)
            {
                writeStream.Write(buffer, 0, bytesRead);
                bytesRead = readStream.Read(buffer, 0, Length);
            }
            readStream.Close();
            writeStream.Close();
        }

        public static void SaveImage(string folderPath, string fileName, byte[] bytes)
        {
            // The bytes must be an image GDI+ can decode, otherwise the Bitmap constructor throws.
            System.Drawing.Bitmap image = new System.Drawing.Bitmap(new MemoryStream(bytes));
            image.Save(folderPath + fileName);   //Will save as correct file type based on extension
            image.Dispose();
        }

        public static void SaveThumbnailImage(string folderPath, string fileName, byte[] bytes)
        {
            System.Drawing.Bitmap sourceImage = new System.Drawing.Bitmap(new MemoryStream(bytes));
            // The thumbnail is always 100 by 100, whatever the source's proportions.
            System.Drawing.Image thumbnailImage = sourceImage.GetThumbnailImage(100, 100, null, System.IntPtr.Zero);

            thumbnailImage.Save(folderPath + fileName);   //Will save as correct file type based on extension
            sourceImage.Dispose();
            thumbnailImage.Dispose();
        }
    }
}
