/*
 * Names the pictures ImageProvider.GetImage can return; any value outside this list makes it throw
 * ArgumentOutOfRangeException.
 */
namespace Aufgaben.Images
{
   public enum Images
   {
      Empty = 0,
      /// <summary>
      /// Only Bell, BellRepeat and Repeat are scaled by GetImage's width argument; every other
      /// value returns its resource unchanged.
      /// </summary>
      Bell = 1,
      BellRepeat = 2,
      Repeat = 3,
      Geburtstag16 = 4,
      Geburtstag24 = 5,
      Hochzeitstag16 = 6,
      Hochzeitstag24 = 7,
      Jubilaeum16 = 8,
      Jubilaeum24 = 9,
      Namenstag16 = 10,
      Namenstag24 = 11,
      Todestag16 = 12,
      Todestag24 = 13,
      Drucken = 14,
   }
}
