using System;
using System.Drawing;

namespace Aufgaben.Geburtstagsliste
{
    public class Anniversary
    {
        public string Name { get; set; }
        public DateTime Date { get; set; }
        public bool YearUnknown { get; set; }
        public string Notes { get; set; }
        public AnniversaryTypes AnniversaryType { get; set; }

        public int CurrentAge => throw new NotImplementedException("issue 6");
        public Image AnniversaryImage => throw new NotImplementedException("issue 6");
        public string DisplayDate => throw new NotImplementedException("issue 6");
        public string DisplayYear => throw new NotImplementedException("issue 6");

        public int YearForSorting()
        {
            throw new NotImplementedException("issue 6");
        }
    }
}
