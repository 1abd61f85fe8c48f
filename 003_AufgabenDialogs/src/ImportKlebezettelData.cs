using System;

namespace Aufgaben.Dialogs
{
    public static class ImportKlebezettelData
    {
        public static bool ImportDataFromKlebezettel()
        {
            throw new NotImplementedException("issue 3");
        }
    }
}
