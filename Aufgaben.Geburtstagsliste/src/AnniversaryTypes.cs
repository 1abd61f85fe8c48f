/*
 * Kinds of list entry; each Anniversary stores one, which selects its image.
 */
namespace Aufgaben.Geburtstagsliste
{
    public enum AnniversaryTypes
    {
        Birthday,
        NameDay,
        WeddingAnniversary,
        Anniversary,
        Obit
    }
}
