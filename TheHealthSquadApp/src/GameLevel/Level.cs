/*
 * Builds a tile-based level, either in code by LoadDummyLevel or from content data picked by the
 * configured current level, and runs its per-frame update and draw. LoadContent must run first: it
 * creates the ContentManager, builds the level, then loads each object's assets. Every object
 * lives in the gameObjects list, whose order is both the update order and the draw order, and also
 * in each worldMap cell its bounding rectangle overlaps, so collision checks only pair objects
 * that share a cell. Update moves each object, files it again in the grid and runs collision
 * handlers both ways. It then checks for dead characters and for all characters standing on an
 * exit, which opens the win screen with a score.
 */
using Data;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using TheHealthSquadApp.GameCharacters;
using TheHealthSquadApp.GameEnemies;
using TheHealthSquadApp.GameItems;
using TheHealthSquadApp.GameTiles;
using TheHealthSquadApp.Helpers;
using TheHealthSquadApp.Screens;
using TheHealthSquadApp.ScreenManagement;
using TheHealthSquadApp.StateManagement;

namespace TheHealthSquadApp.GameLevel
{
    /// <summary>
    /// Level class. Contains all characters and tiles (game objects) for a level. Handles updating and rendering of game objects.
    /// </summary>
    public class Level
    {
        private ScreenManager screenManager;
        private ContentManager content;
        private SoundEffect switchSound;
        private bool gamePaused;
        /// <summary>
        /// Index into characters of the character under player control; it is reset to 0 on each
        /// load and advanced with wrap-around by SwitchCharacter.
        /// </summary>
        private int activeCharacter;
        /// <summary>
        /// Spatial grid indexed [column, row] in tile units; each cell lists every object whose
        /// bounding rectangle overlaps it, at most once. Every cell must hold a list before objects
        /// are added.
        /// </summary>
        private List<GameObject>[,] worldMap;
        private int worldWidth;
        private int worldHeight;
        /// <summary>
        /// Master list of all objects; later entries are updated later and drawn over earlier ones.
        /// </summary>
        private List<GameObject> gameObjects;
        private List<Character> characters;
        /// <summary>
        /// Kept so LoadLevel can move text triggers toward the end of gameObjects.
        /// </summary>
        private List<TextTrigger> textTriggers;
        private Texture2D background;
        /// <summary>
        /// Level totals counted while data entries are converted, later passed to Score next to
        /// each character's collected count.
        /// </summary>
        private int vitaminesTotalCount;
        private int enemiesTotalCount;
        private int woundsTotalCount;

        public bool GamePaused
        {
            get { return this.gamePaused; }
            set
            {
                // Animation pause flags are written only on a real change, so setting the same
                // value again leaves them alone.
                if (this.gamePaused != value)
                {
                    foreach (GameObject gameObject in gameObjects)
                    {
                        gameObject.State.StateAnimation.Paused = value;
                    }
                }

                this.gamePaused = value;
            }
        }

        public Character ActiveCharacter { get { return characters[activeCharacter]; } }

        public Camera2D Camera { get; set; }

        /// <summary>
        /// The content manager is not created here; LoadContent does that before any level is
        /// built.
        /// </summary>
        public Level(ScreenManager screenManager)
        {
            this.screenManager = screenManager;
            this.gamePaused = false;
            this.Camera = new Camera2D();
            this.Camera.Position = Vector2.Zero;
        }

        /// <summary>
        /// Builds a fixed 16 by 10 test level in code without content data: a two-cell-thick wall
        /// ring, a door linked directly to its activator, climbing pieces, items, Gluto, Red, Tally
        /// and several wounds. Unlike LoadLevel it sets no background and does not reset the
        /// collectible totals.
        /// </summary>
        public void LoadDummyLevel()
        {
            this.worldWidth = 16;
            this.worldHeight = 10;
            this.worldMap = new List<GameObject>[this.worldWidth, this.worldHeight];
            this.gameObjects = new List<GameObject>();
            this.characters = new List<Character>();
            this.textTriggers = new List<TextTrigger>();
            this.activeCharacter = 0;

            // Placeholder, replaced in the loop by the wall at cell (2,8), which is a border cell
            // because j equals worldHeight - 2; that wall is later removed to open a gap in the
            // ring.
            SolidWall selectCell = new SolidWall(new Vector2(-1, -1), Tile.TileSize, Tile.TileSize);

            for (int i = 0; i < this.worldWidth; i++)
            {
                for (int j = 0; j < this.worldHeight; j++)
                {
                    this.worldMap[i, j] = new List<GameObject>();

                    // Only cells in the two outermost columns or rows on each side get a wall;
                    // interior cells keep an empty list. With 16 by 10, columns 0, 1, 14, 15 and
                    // rows 0, 1, 8, 9 are walled.
                    if (!((i == 0) || (i == 1) || (j == 0) || (j == 1) || (i == worldWidth - 1) || (j == worldHeight - 1) || (i == worldWidth - 2) || (j == worldHeight - 2)))
                    {
                        continue;
                    }

                    SolidWall blockTile = new SolidWall(new Vector2(i * Tile.TileSize, j * Tile.TileSize), Tile.TileSize, Tile.TileSize);
                    this.AddGameObject(blockTile);

                    if ((i == 2) && (j == 8))
                    {
                        selectCell = blockTile;
                    }
                }
            }

            Door door = new Door(new Vector2(480, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(door);

            ExhaustedCell exhaustedCell = new ExhaustedCell(new Vector2(120, 300), Tile.TileSize, Tile.TileSize);
            // Here the door is linked by hand; LoadLevel links doors through the activator's
            // trigger positions instead.
            exhaustedCell.Doors.Add(door);
            this.AddGameObject(exhaustedCell);

            Ladder ladderTile = new Ladder(new Vector2(540, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(ladderTile);

            ladderTile = new Ladder(new Vector2(540, 360), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(ladderTile);

            ClimbWall climbWallTile = new ClimbWall(new Vector2(660, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(climbWallTile);

            climbWallTile = new ClimbWall(new Vector2(660, 360), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(climbWallTile);

            climbWallTile = new ClimbWall(new Vector2(720, 300), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(climbWallTile);

            climbWallTile = new ClimbWall(new Vector2(720, 240), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(climbWallTile);

            Material material = new Material(new Vector2(720, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(material);

            material = new Material(new Vector2(780, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(material);

            TextTrigger textTrigger = new TextTrigger(new Vector2(780, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(textTrigger);

            // Removal uses the wall's current bounds, unchanged since it was added, so it leaves
            // exactly the cells it was filed in.
            this.RemoveGameObject(selectCell);

            ladderTile = new Ladder(new Vector2(120, 480), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(ladderTile);

            SolidWall solidWall = new SolidWall(new Vector2(600, 360), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(solidWall);

            Exit exitTile = new Exit(new Vector2(600, 300), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(exitTile);

            Gluto gluto = new Gluto(new Vector2(240, 120), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(gluto);

            Red red = new Red(new Vector2(300, 120), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(red);

            Tally tally = new Tally(new Vector2(180, 120), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(tally);

            Oxygen oxygen = new Oxygen(new Vector2(360, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(oxygen);

            Vitamin vitamin = new Vitamin(new Vector2(420, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(vitamin);

            Wound wound = new Wound(new Vector2(300, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(wound);

            wound = new Wound(new Vector2(180, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(wound);

            wound = new Wound(new Vector2(240, 420), Tile.TileSize, Tile.TileSize);
            this.AddGameObject(wound);
        }

        private void LoadLevel()
        {
            // The list entry at Config.CurrentLevel names the folder the level asset is loaded
            // from, so that index must lie within the list.
            LevelsListData[] levelData = content.Load<LevelsListData[]>("Levels/LevelsList");
            LevelData data = content.Load<LevelData>("Levels/" + levelData[screenManager.Config.CurrentLevel].Name + "/level");

            // Size is in tiles; the cast truncates any fraction.
            this.worldWidth = (int)data.Size.X;
            this.worldHeight = (int)data.Size.Y;
            this.worldMap = new List<GameObject>[this.worldWidth, this.worldHeight];
            this.gameObjects = new List<GameObject>();
            this.characters = new List<Character>();
            this.textTriggers = new List<TextTrigger>();
            this.activeCharacter = 0;
            this.vitaminesTotalCount = this.enemiesTotalCount = this.woundsTotalCount = 0;
            this.background = content.Load<Texture2D>("Backgrounds/" + data.Background);

            // Every cell needs an empty list before AddGameObject files objects into it.
            for (int i = 0; i < worldWidth; i++)
            {
                for (int j = 0; j < worldHeight; j++)
                {
                    this.worldMap[i, j] = new List<GameObject>();
                }
            }

            // Entries that convert to null, from unknown types or non-text triggers, are dropped.
            for (int i = 0; i < data.Tiles.Count(); i++)
            {
                GameObject gameObject = LoadGameObjects(data.Tiles[i]);

                if (gameObject != null)
                {
                    this.AddGameObject(gameObject);
                }
            }

            // Doors are linked only after all entries are loaded, so a door listed after its
            // activator is already on the grid. Trigger positions are read as grid cells, not
            // pixels, and every Door in each listed cell is attached.
            foreach (GameObject gameObject in gameObjects)
            {
                if (gameObject is ExhaustedCell)
                {
                    foreach (InfPos doorCell in ((ExhaustedCell)gameObject).Trigger.InfPos)
                    {
                        foreach (GameObject cellObject in this.worldMap[(int)doorCell.Position.X, (int)doorCell.Position.Y])
                        {
                            if (cellObject is Door)
                            {
                                ((ExhaustedCell)gameObject).Doors.Add((Door)cellObject);
                            }
                        }
                    }
                }
            }

            // Removing and then re-adding moves text triggers, and afterwards characters, to the
            // end of gameObjects while keeping their relative order, so characters update and draw
            // last. For example, [wall, red, door, text] becomes [wall, door, text, red]. Grid
            // cells are not affected.
            foreach (TextTrigger text in textTriggers)
            {
                gameObjects.Remove(text);
            }

            foreach (TextTrigger text in textTriggers)
            {
                gameObjects.Add(text);
            }

            foreach (Character character in characters)
            {
                gameObjects.Remove(character);
            }

            foreach (Character character in characters)
            {
                gameObjects.Add(character);
            }
        }

        /// <summary>
        /// Turns one data entry into an object. Data positions are in tiles and become pixels by
        /// multiplying by Tile.TileSize, so (3, 7) is placed at (3 * TileSize, 7 * TileSize).
        /// Returns null for a non-text trigger or an unknown type.
        /// </summary>
        private GameObject LoadGameObjects(GameObjectData gameObjectData)
        {
            int i = (int)gameObjectData.Position.X * Tile.TileSize;
            int j = (int)gameObjectData.Position.Y * Tile.TileSize;

            Vector2 position = new Vector2(i, j);

            switch (gameObjectData.Type)
            {
                // The activator keeps its trigger data; LoadLevel later resolves it to doors.
                case GameObjectType.activator:
                    return new ExhaustedCell(position, Tile.TileSize, Tile.TileSize, gameObjectData.Trigger);

                case GameObjectType.door:
                    return new Door(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.exit:
                    return new Exit(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.climbingwall:
                    return new ClimbWall(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.impassable:
                    return new SolidWall(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.ladder:
                    return new Ladder(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.material:
                    return new Material(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.enemystop:
                    return new EnemyStop(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.trigger:
                    if (gameObjectData.Trigger.Type == TriggerType.text)
                        return new TextTrigger(position, Tile.TileSize, Tile.TileSize, gameObjectData.Trigger, gameObjectData.Texture);
                    return null;

                case GameObjectType.bigenemy:
                    // Only Green enemies count toward the enemy total; the last constructor
                    // argument is 1 for the big kind and 0 for the small one.
                    enemiesTotalCount++;
                    return new Green(position, Tile.TileSize, Tile.TileSize, 1);

                case GameObjectType.smallenemy:
                    enemiesTotalCount++;
                    return new Green(position, Tile.TileSize, Tile.TileSize, 0);

                case GameObjectType.red:
                    return new Red(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.gluto:
                    return new Gluto(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.tally:
                    return new Tally(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.oxygen:
                    return new Oxygen(position, Tile.TileSize, Tile.TileSize);

                // The vitamin and wound totals are counted here; LoadLevel sets them back to zero.
                case GameObjectType.vitamine:
                    vitaminesTotalCount++;
                    return new Vitamin(position, Tile.TileSize, Tile.TileSize);

                case GameObjectType.injury:
                    woundsTotalCount++;
                    return new Wound(position, Tile.TileSize, Tile.TileSize);

                default:
                    // Unknown types are only logged, so a bad entry leaves a hole instead of
                    // stopping the load.
                    Debug.WriteLine("Unknown typetile: " + gameObjectData.Type);
                    return null;
            }
        }

        #region Content Loading
        /// <summary>
        /// Must run before Update or Draw, since it builds the level. The manager is created once
        /// and reused on later calls; LoadLevel needs it, so it is set first.
        /// </summary>
        public void LoadContent()
        {
            if (this.content == null)
                this.content = new ContentManager(screenManager.Game.Services, "Content");

            this.LoadLevel();
            switchSound = content.Load<SoundEffect>("Sounds/switch");

            foreach (GameObject gameObject in gameObjects)
            {
                gameObject.LoadContent(content);
                // After its assets load, each object's current cells are passed with an empty
                // previous list, so nothing is removed and it is added to any cell not yet listing
                // it; cells filed by AddGameObject stay.
                this.UpdateGameObjectWorldMapPoints(gameObject, new List<Point>(), this.GetGameObjectWorldMapPoints(gameObject));
            }
        }

        public void UnloadContent()
        {
            // Releases every asset loaded through this manager, including the background and the
            // switch sound.
            this.content.Unload();
        }

        /// <summary>
        /// Add a gameobject to the gaming world, and add it's points to the worldmap.
        /// </summary>
        /// <param name="gameObject">The gameobject to add.</param>
        private void AddGameObject(GameObject gameObject)
        {
            // The master list, the per-type lists and the grid are filled together; characters and
            // text triggers go into both gameObjects and their own list.
            this.gameObjects.Add(gameObject);

            if (gameObject is Character) this.characters.Add(gameObject as Character);
            if (gameObject is TextTrigger) this.textTriggers.Add(gameObject as TextTrigger);

            this.AddGameObjectWorldMapPoints(gameObject, this.GetGameObjectWorldMapPoints(gameObject));
        }
        #endregion

        /// <summary>
        /// Removes a gameobject from the gaming world.
        /// </summary>
        /// <param name="gameObject">The gameobject to remove.</param>
        private void RemoveGameObject(GameObject gameObject)
        {
            this.gameObjects.Remove(gameObject);

            if (gameObject is Character) this.characters.Remove(gameObject as Character);

            // The cells are recomputed from the object's current bounds, so it must not have moved
            // since it was last filed, or entries for its old cells remain.
            this.RemoveGameObjectWorldMapPoints(gameObject, this.GetGameObjectWorldMapPoints(gameObject));
        }

        /// <summary>
        /// Get a list of all the points on the world map that the bounds of this object lie within.
        /// </summary>
        /// <param name="gameObject">The gameobject to calculate points for.</param>
        /// <returns>List of points on the world map.</returns>
        private List<Point> GetGameObjectWorldMapPoints(GameObject gameObject)
        {
            List<Point> points = new List<Point>();

            Rectangle bounds = gameObject.BoundingRectangle;
            // Left and Top round down, Right and Bottom round up minus one, because XNA's Right
            // and Bottom are one past the last pixel. With a tile size of 32 and bounds Left 40,
            // Width 32: 40/32 = 1.25 gives column 1, and 72/32 = 2.25 rounds up to 3, minus 1
            // gives column 2.
            int left = (int)Math.Floor((float)bounds.Left / Tile.TileSize);
            int right = (int)Math.Ceiling((float)bounds.Right / Tile.TileSize) - 1;
            int top = (int)Math.Floor((float)bounds.Top / Tile.TileSize);
            int bottom = (int)Math.Ceiling((float)bounds.Bottom / Tile.TileSize) - 1;

            // Columns run left to right when the left edge sits in the first half of its tile,
            // otherwise right to left; in the example, 0.25 gives 1 then 2. UpdateGameObject meets
            // cells, and so collisions, in this order.
            if ((float)bounds.Left / Tile.TileSize - left < 0.5)
            {
                for (int x = left; x <= right; ++x)
                    for (int y = top; y <= bottom; ++y)
                        points.Add(new Point(x, y));
            }
            else
            {
                for (int x = right; x >= left; --x)
                    for (int y = top; y <= bottom; ++y)
                        points.Add(new Point(x, y));
            }

            // Points are not clamped to the grid, and callers index worldMap with them directly,
            // so objects must stay inside the world bounds.
            return points;
        }

        /// <summary>
        /// Remove a gameobject from the world map, based on the points specified.
        /// </summary>
        /// <param name="gameObject">The gameobject to remove.</param>
        /// <param name="pointsToRemove">List of points to remove the gameobject from.</param>
        private void RemoveGameObjectWorldMapPoints(GameObject gameObject, List<Point> pointsToRemove)
        {
            foreach (Point point in pointsToRemove)
            {
                // List.Remove takes out one entry and does nothing if the object is absent.
                this.worldMap[point.X, point.Y].Remove(gameObject);
            }
        }

        /// <summary>
        /// Add a gameobject to the worldmap, based on the points specified.
        /// </summary>
        /// <param name="gameObject">The gameobject to add.</param>
        /// <param name="pointsToAdd">List of points to add the gameobject to.</param>
        private void AddGameObjectWorldMapPoints(GameObject gameObject, List<Point> pointsToAdd)
        {
            foreach (Point point in pointsToAdd)
            {
                // The Contains check keeps an object listed at most once per cell, so repeated
                // adds are harmless.
                if (!this.worldMap[point.X, point.Y].Contains(gameObject))
                    this.worldMap[point.X, point.Y].Add(gameObject);
            }
        }

        /// <summary>
        /// Update a gameobject on the worldmap, based on the points that are no longer occupied and points that are now occupied by this gameobject.
        /// </summary>
        /// <param name="gameObject">The gameobject to update.</param>
        /// <param name="previousPoints">Points that are no longer occupied by this gameobject.</param>
        /// <param name="newPoints">Points that are now occupied by this gameobject.</param>
        private void UpdateGameObjectWorldMapPoints(GameObject gameObject, List<Point> previousPoints, List<Point> newPoints)
        {
            // Except gives a set difference, so only changed cells are touched: previous
            // {(1,2),(2,2)} and new {(2,2),(3,2)} remove (1,2) and add (3,2).
            List<Point> pointsToBeRemoved = previousPoints.Except(newPoints).ToList();
            List<Point> pointsToBeAdded = newPoints.Except(previousPoints).ToList();

            this.RemoveGameObjectWorldMapPoints(gameObject, pointsToBeRemoved);
            this.AddGameObjectWorldMapPoints(gameObject, pointsToBeAdded);
        }

        /// <summary>
        /// Update a gameobject, and check any collision on this gameobject with other objects.
        /// </summary>
        /// <param name="gameObject">The gameobject to update.</param>
        /// <param name="gameTime">The time passed since the last call to Update.</param>
        private void UpdateGameObject(GameObject gameObject, GameTime gameTime)
        {
            // Cells before the move are captured so the object can be taken out of them.
            List<Point> previousPoints = this.GetGameObjectWorldMapPoints(gameObject);
            gameObject.Update(gameTime);
            List<Point> newPoints = this.GetGameObjectWorldMapPoints(gameObject);
            // The object leaves its old cells before the scan, so it is never paired with itself.
            this.RemoveGameObjectWorldMapPoints(gameObject, previousPoints);

            foreach (Point point in newPoints)
            {
                // Each pair runs both objects' handlers and then both state updates. An object
                // sharing two cells with this one is handled once per shared cell in the same
                // frame. The other object's own grid entries are not refreshed here; that happens
                // on its own turn.
                foreach (GameObject otherGameObject in this.worldMap[point.X, point.Y])
                {
                    gameObject.HandleCollision(gameTime, otherGameObject);
                    otherGameObject.HandleCollision(gameTime, gameObject);
                    gameObject.UpdateState();
                    otherGameObject.UpdateState();
                }
            }

            // Cells are recomputed after the handlers instead of reusing newPoints, so the object
            // is filed under its bounds as they stand at that point.
            List<Point> points = this.GetGameObjectWorldMapPoints(gameObject);
            this.AddGameObjectWorldMapPoints(gameObject, points);
        }

        public void Update(GameTime gameTime)
        {
            // The active character's input gets the camera's gameworld offset before any object
            // updates this frame.
            ActiveCharacter.PlayerInput.GameworldOffset = Camera.GetGameworldPosition(screenManager.GraphicsDevice);

            // Switching happens before objects update, so the newly chosen character is the active
            // one for this frame's updates.
            if (ActiveCharacter.PlayerInput.Switch)
                SwitchCharacter();

            foreach (var gameobject in this.gameObjects)
            {
                UpdateGameObject(gameobject, gameTime);
            }

            bool allCharactersOnExit = true;

            // The level counts as won only when every character's trigger is an Exit. A dead
            // character opens the death message, which takes the focus, so the level stops updating.
            foreach (Character character in characters)
            {
                if (!((character.Trigger != null) && (character.Trigger is Exit)))
                    allCharactersOnExit = false;

                // One death screen is added for each dead character in the same frame.
                if (!character.Alive)
                    screenManager.AddScreen(new DeathMessageScreen(), PlayerIndex.One);
            }

            if (allCharactersOnExit)
            {
                int redCollect = 0;
                int glutoCollect = 0;
                int tallyCollect = 0;

                // If several characters share a type, the last one's counter wins; a missing type
                // stays 0. Score receives each counter next to one level total: Red with vitamins,
                // Gluto with enemies, Tally with wounds.
                foreach (Character character in characters)
                {
                    if (character is Red)
                        redCollect = ((Red)character).CollectiblesCounter;
                    if (character is Gluto)
                        glutoCollect = ((Gluto)character).CollectiblesCounter;
                    if (character is Tally)
                        tallyCollect = ((Tally)character).CollectiblesCounter;
                }

                Score score = new Score(redCollect, vitaminesTotalCount, glutoCollect, enemiesTotalCount, tallyCollect, woundsTotalCount);

                // Winning the highest unlocked level unlocks the next one, capped at MaxLevel.
                if(screenManager.Config.CurrentLevel == screenManager.Config.UnlockedLevel
                    && screenManager.Config.UnlockedLevel < screenManager.Config.MaxLevel)
                    screenManager.Config.UnlockedLevel += 1;

                screenManager.AddScreen(new WinMessageScreen(score), PlayerIndex.One);
            }
        }

        public void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = this.screenManager.SpriteBatch;

            // The background fills the screen, behind the camera batch.
            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);
            spriteBatch.Draw(background, screenManager.GraphicsDevice.Viewport.Bounds, Color.White);
            spriteBatch.End();

            // The camera transform is taken when Begin is called, before Camera.Update below, so a
            // camera move shows from the next frame. Objects are drawn in gameObjects order, so
            // characters placed last by LoadLevel appear over tiles.
            spriteBatch.Begin(SpriteSortMode.Immediate, BlendState.AlphaBlend, null, null, null, null, Camera.GetTransformation(screenManager.GraphicsDevice));

            // While paused the camera stays where it was.
            if (!GamePaused) 
                Camera.Update(ActiveCharacter.Position, Camera.Zoom, Camera.Rotation);

            foreach (GameObject gameObject in gameObjects)
            {
                gameObject.Draw(gameTime, spriteBatch);
            }

            spriteBatch.End();
        }

        public void SwitchCharacter()
        {
            // Does nothing with fewer than two characters.
            if (characters.Count > 1)
            {
                // The outgoing character's input is reset before the index moves.
                this.ActiveCharacter.PlayerInput.Reset();
                // Wraps to the first: with three characters, index 2 becomes 3, equals Count and
                // resets to 0.
                if (++activeCharacter == this.characters.Count)
                    activeCharacter = 0;

                // Selected is set on the newly active character.
                ActiveCharacter.Selected = 0.5f;
                switchSound.Play();
            }
        }
    }
}
