/*
 * Builds the data the game reads after start-up: the front-end menu tree and a separate pause
 * menu, plus the fixed collision and climbing geometry of four buildings. LoadMenu fills
 * MainMenuSystem one screen at a time and loads each button texture through Content. The geometry
 * methods write only into SceneEnv. They add BoundingBox values and ladder start and end points,
 * which are literals or sums of literals with SceneEnv base vectors and offsets. Those SceneEnv
 * values must already be set when LoadPillarBoundingBoxes runs. The list-filling methods append
 * and never clear, so a second call adds duplicates.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;


namespace Zombominous
{
    /// <summary>
    /// This is the main type for your game.
    /// </summary>
    public partial class StarterGame : Microsoft.Xna.Framework.Game
    {
        #region HUD UI
        /// <summary>
        /// Reads gameBackground and the screen textures that LoadVariousTextures assigns, so it has
        /// to run after that method.
        /// </summary>
        private void LoadMenu()
        {
            //----------------------------MenuScreens--------------------------------------------
            MainMenuSystem = new MenuSystem(gameBackground);
            // The second argument of each AddMenuScreen equals the position in MenuScreenList that
            // the code below indexes, 0 to 5, so these calls must stay in this order.
            // gameStartScreen is used for both entry 0 and entry 2, and entry 0 gets no items or
            // settings here.
            MainMenuSystem.AddMenuScreen(gameStartScreen, 0, 0);
            MainMenuSystem.AddMenuScreen(mainMenuScreen, 1, 4);
            MainMenuSystem.AddMenuScreen(gameStartScreen, 2, 2);
            MainMenuSystem.AddMenuScreen(optionsScreen, 3, 0);
            MainMenuSystem.AddMenuScreen(howToPlayTex, 4, 0);
            MainMenuSystem.AddMenuScreen(hallOfFameTex, 5, 0);

            //Screen 1
            MainMenuSystem.MenuScreenList[1].NoNextScreenPresent = false;
            // The second argument of each item on this screen is the index of a screen added
            // above: Play 2, Options 3, HowToPlay 4, Creidts 5. Each block after an AddMenuItem
            // reaches the new item by its position in lstMenuItems (0, 1, 2, 3). Adding, removing
            // or reordering a call therefore shifts which item every following line configures.
            MainMenuSystem.MenuScreenList[1].AddMenuItem("Play", 2, 0);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[0].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/play_2");
            // The four items share x 300 and are spaced 100 apart in y: 200, 300, 400, 500.
            MainMenuSystem.MenuScreenList[1].lstMenuItems[0].position = new Vector2(300, 200);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[0].IsLocked = false;
            MainMenuSystem.MenuScreenList[1].AddMenuItem("Options", 3, 0);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[1].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/options_2");
            MainMenuSystem.MenuScreenList[1].lstMenuItems[1].position = new Vector2(300, 300);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[1].IsLocked = false;
            MainMenuSystem.MenuScreenList[1].AddMenuItem("HowToPlay", 4, 0);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[2].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/how_to_play_2");
            MainMenuSystem.MenuScreenList[1].lstMenuItems[2].position = new Vector2(300, 400);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[2].IsLocked = false;
            MainMenuSystem.MenuScreenList[1].AddMenuItem("Creidts", 5, 0);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[3].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/credits_2");
            MainMenuSystem.MenuScreenList[1].lstMenuItems[3].position = new Vector2(300, 500);
            MainMenuSystem.MenuScreenList[1].lstMenuItems[3].IsLocked = false;

            //Screen 2
            MainMenuSystem.MenuScreenList[2].NoNextScreenPresent = false;
            // Both items on this screen, and all four on screen 3, pass 100 and 1 instead of a
            // screen index from 0 to 5.
            MainMenuSystem.MenuScreenList[2].AddMenuItem("Normal", 100,1);
            MainMenuSystem.MenuScreenList[2].lstMenuItems[0].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/credits_2");
            // These two items are placed at y 250 and 380, 130 apart, unlike the 100-step spacing
            // of the other screens.
            MainMenuSystem.MenuScreenList[2].lstMenuItems[0].position = new Vector2(300, 250);
            MainMenuSystem.MenuScreenList[2].lstMenuItems[0].IsLocked = false;
            MainMenuSystem.MenuScreenList[2].AddMenuItem("Expert", 100, 1);
            MainMenuSystem.MenuScreenList[2].lstMenuItems[1].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/survival_2");
            MainMenuSystem.MenuScreenList[2].lstMenuItems[1].position = new Vector2(300, 380);
            MainMenuSystem.MenuScreenList[2].lstMenuItems[1].IsLocked = false;

            //Screen 3
            MainMenuSystem.MenuScreenList[3].NoNextScreenPresent = false;
            // Options items keep the same column and spacing as the main screen: x 300, y 200 to
            // 500 in steps of 100.
            MainMenuSystem.MenuScreenList[3].AddMenuItem("Music", 100, 1);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[0].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/music_2");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[0].position = new Vector2(300, 200);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[0].IsLocked = false;
            // Every options item gets IsHavingSubItem plus an on and off texture pair. The
            // starting IsSubItemOn value is true for Music, Volume and Vibration and false for
            // InvertY.
            MainMenuSystem.MenuScreenList[3].lstMenuItems[0].IsHavingSubItem = true;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[0].IsSubItemOn = true;
            // The same off and on assets are loaded for each of the four items. ContentManager
            // caches by asset name, so after the first load every item receives the same two
            // Texture2D instances.
            MainMenuSystem.MenuScreenList[3].lstMenuItems[0].SubItemOffTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/off");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[0].SubItemOnTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/on");
            MainMenuSystem.MenuScreenList[3].AddMenuItem("Volume", 100, 1);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[1].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/sfx_2");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[1].position = new Vector2(300, 300);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[1].IsLocked = false;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[1].IsHavingSubItem = true;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[1].IsSubItemOn = true;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[1].SubItemOffTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/off");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[1].SubItemOnTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/on");
            MainMenuSystem.MenuScreenList[3].AddMenuItem("Vibration", 100, 1);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[2].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/Vibration_2");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[2].position = new Vector2(300, 400);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[2].IsLocked = false;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[2].IsHavingSubItem = true;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[2].IsSubItemOn = true;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[2].SubItemOffTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/off");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[2].SubItemOnTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/on");
            MainMenuSystem.MenuScreenList[3].AddMenuItem("InvertY", 100, 1);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[3].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/invert_y_2");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[3].position = new Vector2(300, 500);
            MainMenuSystem.MenuScreenList[3].lstMenuItems[3].IsLocked = false;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[3].IsHavingSubItem = true;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[3].IsSubItemOn = false;
            MainMenuSystem.MenuScreenList[3].lstMenuItems[3].SubItemOffTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/off");
            MainMenuSystem.MenuScreenList[3].lstMenuItems[3].SubItemOnTex = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/on");

            // Screens 4 and 5 get no items, only NoNextScreenPresent set to true and
            // PreviousScreenNumber 1, which is the index of the mainMenuScreen entry.
            MainMenuSystem.MenuScreenList[4].NoNextScreenPresent = true;
            MainMenuSystem.MenuScreenList[4].PreviousScreenNumber = 1;

            MainMenuSystem.MenuScreenList[5].NoNextScreenPresent = true;
            MainMenuSystem.MenuScreenList[5].PreviousScreenNumber = 1;

            //-------------------------------Pause Screen------------------------------------------------------
            PauseScreen = new MenuScreene(gameBackground, 2, 0);
            // PauseScreen is its own MenuScreene and is not an entry of
            // MainMenuSystem.MenuScreenList. Its item indices 0 to 2 (Resume, Controls, Back To
            // Menu) count from its own list. Its items pass 100 and 200 and sit at x 300, y 250 to
            // 450 in steps of 100.
            PauseScreen.NoNextScreenPresent = false;
            PauseScreen.AddMenuItem("Resume", 100, 200);
            PauseScreen.lstMenuItems[0].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/resume_2");
            PauseScreen.lstMenuItems[0].position = new Vector2(300, 250);
            PauseScreen.lstMenuItems[0].IsLocked = false;
            PauseScreen.AddMenuItem("Controls", 100, 200);
            PauseScreen.lstMenuItems[1].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/controls_2");
            PauseScreen.lstMenuItems[1].position = new Vector2(300, 350);
            PauseScreen.lstMenuItems[1].IsLocked = false;
            PauseScreen.AddMenuItem("Back To Menu", 100, 200);
            PauseScreen.lstMenuItems[2].ItemTexure = this.Content.Load<Texture2D>("Textures/Menu/Buttons/MenuButtons/back_to_menu_2");
            PauseScreen.lstMenuItems[2].position = new Vector2(300, 450);
            PauseScreen.lstMenuItems[2].IsLocked = false;
        }
        
        #endregion

        #region load building blocks
        /// <summary>
        /// Adds two fixed boxes, each 4 wide in x (-32 to -28), 10 high in y (-5 to 5) and 12 deep
        /// in z. The first, centred at (-30, 0, -170), lies inside the first building's footprint
        /// from LoadBuildingBoxes (x -50 to 50, z -250 to -150). The second, centred at (-30, 0,
        /// 30), lies inside the second building's footprint (z -50 to 50).
        /// </summary>
        public void LoadBuildingBlocksBBoxes()
        {
            
            // BoundingBox keeps the min and max corners as given, so each component of the first
            // vector must be the smaller one.
            SceneEnv.buildingBlocksBB.Add(new BoundingBox(new Vector3(-32, -5, -176), new Vector3(-28, 5, -164)));
            SceneEnv.buildingBlocksBB.Add(new BoundingBox(new Vector3(-32, -5, 24), new Vector3(-28, 5, 36)));
        }
        #endregion

        #region Loading Pillars
        /// <summary>
        /// Each pillar position is a building's SceneEnv base vector plus a grid offset at height
        /// 0. The grid uses -40, -15, 15 and 40 in x and z, so only the outer ring of the grid is
        /// used.
        /// </summary>
        public void LoadPillarBoundingBoxes()
        {
            #region First Building Pillars
            // The first and second buildings get twelve boxes each: the four corners plus two
            // mid-side points on each side. Boxes are appended in call order, so this order is
            // their order in the list.
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(-40, 0, 40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(-15, 0, 40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(15, 0, 40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(40, 0, 40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(-40, 0, 15)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(-40, 0, -15)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(-40, 0, -40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(-15, 0, -40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(15, 0, -40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(40, 0, -40)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(40, 0, 15)));
            SceneEnv.lstBoundingBoxes1stB.Add(ReturnPillarBoundingBox(SceneEnv.firstBuildingBaseVector + new Vector3(40, 0, -15)));
            #endregion

            #region Second Building Pillars
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(-40, 0, 40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(-15, 0, 40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(15, 0, 40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(40, 0, 40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(-40, 0, 15)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(-40, 0, -15)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(-40, 0, -40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(-15, 0, -40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(15, 0, -40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(40, 0, -40)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(40, 0, 15)));
            SceneEnv.lstBoundingBoxes2ndB.Add(ReturnPillarBoundingBox(SceneEnv.secondBuildingBaseVector + new Vector3(40, 0, -15)));
            #endregion

            #region Third Building Pillars
            // The third list gets nine boxes. It has no pillar at (40, 0, -40), (40, 0, 15) or
            // (40, 0, -15), so the x 40 side has only its corner at z 40.
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(-40, 0, 40)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(-15, 0, 40)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(15, 0, 40)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(40, 0, 40)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(-40, 0, 15)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(-40, 0, -15)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(-40, 0, -40)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(-15, 0, -40)));
            SceneEnv.lstBoundingBoxes3rdB.Add(ReturnPillarBoundingBox(SceneEnv.thirdBuildingBaseVector + new Vector3(15, 0, -40)));
            #endregion
            
            #region Fourth Building Pillars
            // The fourth list uses the same nine offsets as the third.
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(-40, 0, 40)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(-15, 0, 40)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(15, 0, 40)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(40, 0, 40)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(-40, 0, 15)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(-40, 0, -15)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(-40, 0, -40)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(-15, 0, -40)));
            SceneEnv.lstBoundingBoxes4thB.Add(ReturnPillarBoundingBox(SceneEnv.fourthBuildingBaseVector + new Vector3(15, 0, -40)));
            #endregion
        }

        /// <summary>
        /// Generates the bounding box for any given pillar model in any building
        /// </summary>
        /// <param name="localPos">Needs the vector 3 for the local position of the pillar</param>
        public BoundingBox ReturnPillarBoundingBox(Vector3 localPos)
        {
            // The point passed in is already base vector plus grid offset, so the box is that
            // point shifted by the two shared SceneEnv offsets. For a point P the box runs from P
            // + pillarBBOffsetLow to P + pillarBBOffsetHigh, so every pillar box has the same
            // size, pillarBBOffsetHigh minus pillarBBOffsetLow. Each component of the low offset
            // must not exceed the matching high one, because BoundingBox does not reorder corners.
            return new BoundingBox(localPos + SceneEnv.pillarBBOffsetLow, localPos + SceneEnv.pillarBBOffsetHigh);
        }
        #endregion

        #region loading building boxes
        /// <summary>
        /// First thing we need to do is to load the four building boxes
        /// Each building will be made up of bounding boxes loaded here. All checks that need to be
        /// done for exterior collision, ladder locations and others, will be changed here.
        /// </summary>
        private void LoadBuildingBoxes()
        {
            // All four boxes are 100 by 100 in x and z and run from y -1 to 240. Their x, z
            // centres are (0, -200), (0, 0), (200, 0) and (200, -200). The ladder points in
            // LoadBaseLadderPositions fall inside these footprints.
            SceneEnv.firstBuildingBox = new BoundingBox(new Vector3(-50.0f, -1.0f, -250.0f), new Vector3(50.0f, 240.0f, -150.0f));
            SceneEnv.secondBuildingBox = new BoundingBox(new Vector3(-50.0f, -1.0f, -50.0f), new Vector3(50.0f, 240.0f, 50.0f));
            SceneEnv.thirdBuildingBox = new BoundingBox(new Vector3(150.0f, -1.0f, -50.0f), new Vector3(250.0f, 240.0f, 50.0f));
            SceneEnv.fourthBuildingBox = new BoundingBox(new Vector3(150.0f, -1.0f, -250.0f), new Vector3(250.0f, 240.0f, -150.0f));
        }
        #endregion

        #region Loading Ladder Stuff
        /// <summary>
        /// Builds eight ground-floor ladders, two per building, then ten raised copies, one list
        /// per floor. The raise is 20 per floor: 20 for the first floor up to 200 for the tenth.
        /// Each ladder rises 20 in y from start to end, matching that floor step, and moves 8 in z
        /// toward its building's centre.
        /// </summary>
        public void LoadBaseLadderPositions()
        {
            // First ladders should be facing toward the maze on the ground floor
            // Then the alternate setup for the further floors with the final one left
            // until these are all layered into a neat list
            SceneEnv.BaseLadderSet = new LadderSet[8];
            // First this is the initial set, then we copy this set into an array, then we load the 
            // next array to our data, then we copy data back to the ladder set that is being;

            // the ladders we need to load are two in every four building
            #region ground floor ladder load
            SceneEnv.BaseLadderSet[0].ladderStart = new Vector3(-40, 0, -235);
            // Fields are written straight into BaseLadderSet elements with no new, which requires
            // LadderSet to be a value type; a reference type would leave every element null.
            SceneEnv.BaseLadderSet[0].ladderEnd = new Vector3(-40, 20, -227);
            // Indices pair up by building: 0 and 1 for the first, 2 and 3 for the second, 4 and 5
            // for the third, 6 and 7 for the fourth. The front ladder of each pair stands 10 in
            // from the low x wall and 15 in from the low z wall, and climbs toward +z. The other
            // stands 10 in from the high x wall and 15 in from the high z wall, and climbs toward
            // -z.
            SceneEnv.BaseLadderSet[0].IsItFrontOne = true;

            // Example: index 1 starts at (40, 0, -165) and ends at (40, 20, -173). Both points lie
            // in the first building's box, 10 inside x 50 and 15 to 23 inside z -150.
            SceneEnv.BaseLadderSet[1].ladderStart = new Vector3(40, 0, -165);
            SceneEnv.BaseLadderSet[1].ladderEnd = new Vector3(40, 20, -173);
            SceneEnv.BaseLadderSet[1].IsItFrontOne = false;

            SceneEnv.BaseLadderSet[2].ladderStart = new Vector3(-40, 0, -35);
            SceneEnv.BaseLadderSet[2].ladderEnd = new Vector3(-40, 20, -27);
            SceneEnv.BaseLadderSet[2].IsItFrontOne = true;

            SceneEnv.BaseLadderSet[3].ladderStart = new Vector3(40, 0, 35);
            SceneEnv.BaseLadderSet[3].ladderEnd = new Vector3(40, 20, 27);
            SceneEnv.BaseLadderSet[3].IsItFrontOne = false;

            SceneEnv.BaseLadderSet[4].ladderStart = new Vector3(160, 0, -35);
            SceneEnv.BaseLadderSet[4].ladderEnd = new Vector3(160, 20, -27);
            SceneEnv.BaseLadderSet[4].IsItFrontOne = true;

            SceneEnv.BaseLadderSet[5].ladderStart = new Vector3(240, 0, 35);
            SceneEnv.BaseLadderSet[5].ladderEnd = new Vector3(240, 20, 27);
            SceneEnv.BaseLadderSet[5].IsItFrontOne = false;

            SceneEnv.BaseLadderSet[6].ladderStart = new Vector3(160, 0, -235);
            SceneEnv.BaseLadderSet[6].ladderEnd = new Vector3(160, 20, -227);
            SceneEnv.BaseLadderSet[6].IsItFrontOne = true;

            SceneEnv.BaseLadderSet[7].ladderStart = new Vector3(240, 0, -165);
            SceneEnv.BaseLadderSet[7].ladderEnd = new Vector3(240, 20, -173);
            SceneEnv.BaseLadderSet[7].IsItFrontOne = false;
            #endregion

            #region Other floors ladder load
            // First Floor
            for (int i = 0; i < 8; i++)
            {
                // A fresh LadderSet is assigned on every pass, so each list entry gets its own
                // value whatever kind of type LadderSet is. Reusing one reference-type instance
                // would make all entries share it.
                sampleLadderSet = new LadderSet();
                // Only y changes. For ladder 0 on the first floor, start (-40, 0, -235) becomes
                // (-40, 20, -235) and end (-40, 20, -227) becomes (-40, 40, -227). Each floor's
                // ladder therefore begins at the height where the one below ends.
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 20, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 20, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                // The per-floor lists are appended to and never cleared, so a second call to this
                // method doubles them, while BaseLadderSet is replaced by a new array.
                SceneEnv.lstBaseLadderSet1st.Add(sampleLadderSet);
            }

            // Second floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                // Offset 40 is two floor steps. Ladder 3 here runs from (40, 40, 35) to (40, 60,
                // 27).
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 40, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 40, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet2nd.Add(sampleLadderSet);
            }

            // Third floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 60, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 60, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet3rd.Add(sampleLadderSet);
            }

            // Fourth floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                // The offset is always 20 times the floor number, here 4 times 20.
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 80, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 80, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet4th.Add(sampleLadderSet);
            }

            // Fifth floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 100, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 100, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet5th.Add(sampleLadderSet);
            }

            // Sixth floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 120, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 120, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet6th.Add(sampleLadderSet);
            }

            // Seventh Floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 140, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 140, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet7th.Add(sampleLadderSet);
            }

            // Eighth Floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 160, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 160, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet8th.Add(sampleLadderSet);
            }

            // Ninth Floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 180, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 180, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet9th.Add(sampleLadderSet);
            }

            // Tenth floor
            for (int i = 0; i < 8; i++)
            {
                sampleLadderSet = new LadderSet();
                // The tenth floor is the highest copy. Ladder 7 runs from (240, 200, -165) to
                // (240, 220, -173), and its top at y 220 stays below the building boxes' top at y
                // 240.
                sampleLadderSet.ladderStart = SceneEnv.BaseLadderSet[i].ladderStart + new Vector3(0, 200, 0);
                sampleLadderSet.ladderEnd = SceneEnv.BaseLadderSet[i].ladderEnd + new Vector3(0, 200, 0);
                sampleLadderSet.IsItFrontOne = SceneEnv.BaseLadderSet[i].IsItFrontOne;
                SceneEnv.lstBaseLadderSet10th.Add(sampleLadderSet);
            }
            #endregion
        }
        #endregion
    }
}
