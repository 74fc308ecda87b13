namespace Library.Galaxy_Stuff
{
    using Library.Constants;

    public class GalaxyData
    {
        ///<summary>
        /// The names of all the systems in the game.
        ///</summary>
        public string[] AllSystemNames;
        
        ///<summary>
        /// constructor.
        ///</summary>
        public GalaxyData()
        {
            AllSystemNames = new string[GameConstants.c_MaxSolarSystems];
        }
    }//-----GalaxyData.
}
