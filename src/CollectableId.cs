public enum CollectableId
{
    GoldenDisc,
    SolarPanel,
    Antena,
    Megafono
}
