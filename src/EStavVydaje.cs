namespace Belvaro.SpravaFinanci
{
    /// <summary>
    /// Druh výdaje; pořadí je pořadí nabídky v OknoPridejVydaj
    /// </summary>
    public enum EStavVydaje
    {
        Potreba,
        Zabava,
        Uspory
    }
}
