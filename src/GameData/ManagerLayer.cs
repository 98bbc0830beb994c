namespace GameData
{
    /// <summary>
    /// The services the data classes and the network reach through one access point: the loader that
    /// reads the data files and the utilities of the platform the client runs on. The start creates it
    /// and sets Instance before the DataLayer is built.
    /// </summary>
    public class ManagerLayer
    {
        public static ManagerLayer Instance { get; set; }

        public GameDataLoader dataLoader;

        public AbstractUtils abstractUtils;

        public ManagerLayer(GameDataLoader loader, AbstractUtils utils)
        {
            dataLoader = loader;
            abstractUtils = utils;
        }
    }
}
