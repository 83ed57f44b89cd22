namespace Belvaro.SpravaFinanci
{
    /// <summary>
    /// Typ položky účtu, který se zobrazuje v historii
    /// </summary>
    public enum ETypPolozky
    {
        Platba,
        Naklad
    }
}
