namespace OBTAVEL
{
    /// <summary>
    /// This game's scenes; each name is the name of the scene that loads.
    /// </summary>
    public enum Scenes
    {
        None,
        MainMenu,
        LivingRoom,
        ride_from_shop,
        ride_to_shop,
        shop_inside,
        cashbox,
        LivingRoom2,
        ride_from_home_H,
        Helloween_Runner,
        FinalHelloween,
        RateMeScene,
        PurchaseMeNew,
        HomeADSBox
    }
}
