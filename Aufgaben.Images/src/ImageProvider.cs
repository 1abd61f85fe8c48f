using System;
using System.Drawing;

namespace Aufgaben.Images
{
   /// <summary>
   /// Static access point for the application's pictures; every member maps an Images value to a
   /// resource from Properties.Resources.
   /// </summary>
   public class ImageProvider
   {
      public static Icon GetBirthdayIcon()
      {
         return Properties.Resources.birthday;
      }

      /// <summary>
      /// Liefert die im Enum festgelegten Bilder
      /// </summary>
      /// <param name="imageName">Das Bild welches zurückgeliefert werden soll</param>
      /// <param name="newWidth">Die Breite des Bildes in Pixel. Alle anderen Seitenverhältnisse
      /// werden relativ zur übergebenen Breite erstellt.</param>
      /// <returns>Das entsprechended Bitmap</returns>
      public static Bitmap GetImage(Images imageName, Int32 newWidth = 0)
      {
         // Only Bell, BellRepeat and Repeat can be scaled; every other case returns its resource
         // at its own size and ignores newWidth.
         switch (imageName)
         {
            case Images.Bell:
               return ResizeBitmap(Properties.Resources.bell, newWidth);
            case Images.BellRepeat:
               return ResizeBitmap(Properties.Resources.bell_repeat, newWidth);
            case Images.Repeat:
               return ResizeBitmap(Properties.Resources.repeat, newWidth);
            case Images.Empty:
               return Properties.Resources.empty_16x16;
            case Images.Geburtstag16:
               return Properties.Resources.geburtstag_16;
            case Images.Geburtstag24:
               return Properties.Resources.geburtstag_24x24;
            case Images.Hochzeitstag16:
               return Properties.Resources.hochzeitstag_16;
            case Images.Hochzeitstag24:
               return Properties.Resources.hochzeitstag_24x24;
            case Images.Jubilaeum16:
               return Properties.Resources.jubiläum_16;
            case Images.Jubilaeum24:
               return Properties.Resources.jubiläum_24x24;
            case Images.Namenstag16:
               return Properties.Resources.Namenstag_16x16;
            case Images.Namenstag24:
               return Properties.Resources.Namenstag_24x24;
            case Images.Todestag16:
               return Properties.Resources.Todestag_16;
            case Images.Todestag24:
               return Properties.Resources.Todestag_24x24;
            case Images.Drucken:
               return Properties.Resources.PrintHS;
            default:
               // Reached for any value outside the enum, for example a cast integer such as 15.
               throw new ArgumentOutOfRangeException("imageName");
         }
      }

      /// <summary>
      /// Liefert die im Enum festgelegten Bilder als Icon
      /// </summary>
      /// <param name="imageName">Das Bild welches zurückgeliefert werden soll</param>
      /// <returns>Das entsprechended Icon</returns>
      public static Icon GetImageAsIcon(Images imageName)
      {
         // Uses the default width 0, so the picture is converted at its resource size.
         return Icon.FromHandle(GetImage(imageName).GetHicon());
      }

      private static Bitmap ResizeBitmap(Bitmap bitmap, Int32 newWith)
      {
         // A width of 0 means no scaling, so the resource bitmap itself is returned and no new
         // bitmap is made.
         if (newWith == 0)
         {
            return bitmap;
         }

         // Width and height are both set to newWith, so the result is always square: 32 gives
         // 32x32 whatever the source proportions.
         return new Bitmap(bitmap,
            new Size(newWith, newWith));
      }
   }
}
