/*
 * Holds one option: an integer value and its display text.
 */
namespace SigVaf.Entity.Model
{
    public class ComboBoxModel
    {
        public int value { get; set; }
        public string text { get; set; }
    }
}
