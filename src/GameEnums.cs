///class containing all score variables///

public static class GameEnums

{
    /// <summary>
    /// Key strings held as mutable static fields. Each BikeNUnLocked field holds a key numbered one
    /// lower, so Bike2UnLocked is bike1data and Bike8UnLocked is bike7data.
    /// </summary>
    public static string Score = "Scoredata";
    public static string Bike2UnLocked = "bike1data";
    public static string Bike3UnLocked = "bike2data";
    public static string Bike4UnLocked = "bike3data";
    public static string Bike5UnLocked = "bike4data";
    public static string Bike6UnLocked = "bike5data";
    public static string Bike7UnLocked = "bike6data";
    public static string Bike8UnLocked = "bike7data";
    public static string TotalUnlockedLevs = "allleveldata";
}
