namespace SigVaf.Entity.Model.GiaMDB
{
    /// <summary>
    /// A substitute registration entry under an occurrence.
    /// </summary>
    public class IESubstituto
    {
    }

}
