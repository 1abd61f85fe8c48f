using System;
using System.Drawing;
using System.Windows.Forms;

namespace Calravex.Utils.ExtentionMethods
{
    public static class WinformsExtentions
    {
        /// <summary>
        /// The previous image is only unassigned, not disposed, so it stays with whoever created
        /// it.
        /// </summary>
        public static void Clear(this PictureBox pb)
        {
            pb.Image = null;
        }

        /// <summary>
        /// Returns default(T) when rowIndex is past the last row or when any lookup or cast fails.
        /// That includes a negative index or a row without a bound item of type T.
        /// </summary>
        public static T GetObjectForRowIndex<T>(this DataGridView dataGridView, int rowIndex)
        {
            T result = default(T);

            if (rowIndex <= dataGridView.RowCount - 1)
            {
                try
                {
                    result = (T)dataGridView.Rows[rowIndex].DataBoundItem;
                }
                catch (Exception) { }
            }

            return result;
        }

        public static Boolean IsEmpty(this TextBox textBox)
        {
            // Whitespace counts as content; only a zero-length text is empty.
            return textBox.Text.Length == 0;
        }

        /// <summary>
        /// Versucht ein Bild von einem Pfad nach an die Picturebox zu übertragen. Hat diese vorher im Designer
        /// Eine Bildresource zugewiesen bekommen wird diese Erst in den Speicher geladen.
        /// Da die Methode danach versucht das Bild aus dem Pfad zu laden wird das Bild im Speicher dann 
        /// Überschrieben. Das Lesen schafft quasi einen Lock-Up der den eigentlich ungehinderten Zugriff auf 
        /// Dateien verhindert.Deswegen wird hier mit ein wenig Raffinesse über Properties gearbeitet um das zu umgehen.
        /// </summary>
        /// <param name="pb">Die PictureBox die das Bild bekommen soll.</param>
        /// <param name="path">Der Pfad zur Bilddatei.</param>
        public static void LoadReadOnly(this PictureBox pb, String path)
        {
            // Image.FromFile keeps the file locked for the image's lifetime. Copying into a new
            // Bitmap and disposing the original releases the file, while the PictureBox keeps the
            // copy.
            using (Image img = Image.FromFile(path))
            {
                Bitmap bitmap = new Bitmap(img);
                pb.Image = bitmap;
            }
        }

        public static void ShowVersionInWindowTitle(this Form form, String title, Boolean showBuildDate = false)
        {
            // The build date is formatted with the current culture's short date pattern.
            String optBuildDate = showBuildDate ? " (" + Application.AppUtils.GetBuildDate().ToShortDateString() + ")" : String.Empty;
            form.Text = String.Format("{0} Version {1}{2}", title, System.SystemInfo.GetApplicationVersion(), optBuildDate);
        }

    }
}
