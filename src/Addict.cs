/*
 * Runs a grid-based dungeon game through four screen modes: title, main play, game over and game
 * clear. Setting GameMode clears every game component except the graphics component at index 0,
 * then calls the matching Start_ method to add and start that mode's components. Each frame,
 * Update sends work to the matching Update_ method and then updates the components, while Draw
 * clears to black and draws them. In play, the player, guards, stairs, floor and state panel share
 * the FloorCount, FaintedCount and Time counters. A turn only advances on a timer tick while the
 * player exists, and the guards act only on turns where a move key produced a move.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Components;

namespace DradeVik.Addict
{
    /// <summary>
    /// ゲーム画面の制御を管理するクラス．
    /// </summary>
    internal class Addict : Microsoft.Xna.Framework.Game
    {
        #region メソッド

        /// <summary>
        /// ゲーム画面を既定のサイズで生成し、コンテンツ マネージャーやそのほかのコンポーネントを初期化する．
        /// </summary>
        public Addict()
        {
            // Sets up the graphics component and the event handlers before the game starts; the
            // title screen itself is only added when the Starting event fires.
            InitializeComponent();
        }


        public enum GameModeList
        {
            Title = 0,
            GameMain = 1,
            GameOver = 2,
            GameClear = 4,
        }
        /// <summary>
        /// Starts at the default value Title, so assigning Title before any other mode would not
        /// trigger the setter's work.
        /// </summary>
        GameModeList _GameMode;

        public GameModeList GameMode
        {
            get { return _GameMode; }
            set
            {
                // Assigning the current mode again does nothing, so a key held across frames, such
                // as Space on the title screen, does not restart the mode.
                if (_GameMode != value)
                {
                    // The new value is stored before the Start_ method runs, so code reached from
                    // there already sees the new mode.
                    _GameMode = value;
                    //コンポーネントを一旦全て削除
                    for (int a = GameComponents.Count - 1; a >= 1; a--) GameComponents.RemoveAt(a);
                    //各GameModeの始動処理
                    switch (value)
                    {
                        case GameModeList.Title:
                            Start_Title();
                            break;
                        case GameModeList.GameMain:
                            Start_GameMain();
                            break;
                            case GameModeList.GameOver:
                            Start_GameOver();
                            break;
                            case GameModeList.GameClear:
                            Start_GameClear();
                            break;
                    }
                }
            }
        }


        /// <summary>
        /// ゲームの状態を更新する．
        /// </summary>
        protected override void Update()
        {
            // Runs the mode's own logic first, so components added or removed by a mode change
            // this frame are already in place when UpdateComponents runs.
            switch (GameMode)
            {
                case GameModeList.Title:
                    Update_Title();
                    break;
                case GameModeList.GameMain:
                    Update_GameMain();
                    break;
                case GameModeList.GameOver:
                    Update_GameOver();
                    break;
                case GameModeList.GameClear:
                    Update_GameClear();
                    break;
            }
            //コンポーネントの更新
            UpdateComponents();
        }

        /// <summary>
        /// ゲームを描く．
        /// </summary>
        protected override void Draw()
        {
            // If the graphics device is not ready, the whole frame is skipped, including the clear
            // and Present.
            if (!graphics.EnsureDevice())
                return;
            graphics.GraphicsDevice.Clear(Color.Black);
            //描画開始
            graphics.GraphicsDevice.BeginScene();
            //コンポーネントの描画
            DrawComponents();
            //描画終了．
            graphics.GraphicsDevice.EndScene();
            //バッファを画面に表示する
            graphics.GraphicsDevice.Present();
        }
        #endregion

        /// <summary>
        /// ゲーム処理の開始直後に呼び出される．
        /// </summary>
        private void Addict_Starting(object sender, GameEventArgs e)
        {
            // Calls Start_Title directly instead of assigning GameMode, because _GameMode is
            // already Title and the setter would do nothing.
            Start_Title();
        }

        /// <summary>
        /// When the device is created, calls Start again on each existing component of the current
        /// mode. The null checks cover components that the mode's Start_ method has not created
        /// yet.
        /// </summary>
        void graphics_DeviceCreated(object sender, EventArgs e)
        {
            switch (GameMode)
            {
                case GameModeList.Title:
                    if (title != null)title.Start();
                    break;
                case GameModeList.GameMain:
                    if (state != null) state.Start();
                    if (floor != null) floor.Start();
                    foreach (Guard g in Guards) g.Start();
                    if (stairs != null) stairs.Start();
                    if (player != null) player.Start();
                    break;
                case GameModeList.GameOver:
                    if (gameover != null) gameover.Start();
                    if (state != null) state.Start();
                    break;
                case GameModeList.GameClear:
                    if (gameclear != null) gameclear.Start();
                    if (state != null) state.Start();
                    break;
            }
        }

        #region ゲームコンポーネント
        /// <summary>
        /// Added first in InitializeComponent, so it sits at index 0 of GameComponents, which the
        /// GameMode setter never removes.
        /// </summary>
        private Microsoft.Xna.Framework.Components.GraphicsComponent graphics;

        /// <summary>
        /// Collects elapsed seconds between game-main turns and is set back to 0 each time a turn
        /// runs.
        /// </summary>
        float UpdateTime=0;
        /// <summary>
        /// Floor number for the current run. Start_GameMain sets it to 0 and FloorStart adds one to
        /// it, so the first floor is 1.
        /// </summary>
        public int FloorCount { get { return _FloorCount; } set { _FloorCount = value; } }
        int _FloorCount;
        /// <summary>
        /// Number of guards brought to zero or fewer hit points during the current run.
        /// </summary>
        public int FaintedCount { get { return _FaintedCount; } set { _FaintedCount = value; } }
        int _FaintedCount;
        /// <summary>
        /// Turn counter that rises by one per player move and by 10 on reaching the stairs.
        /// Reaching a value above 99999 caps it and ends the run in GameOver.
        /// </summary>
        public int Time { get { return _Time; } set { _Time = value; } }
        int _Time;


        /// <summary>
        /// These component instances are created once, when first needed, and reused. Each mode
        /// start adds them back to GameComponents after the setter has removed them.
        /// </summary>
        Player player;
        Stairs stairs;
        State state;
        Floor floor;
        Title title;
        GameOver gameover;
        GameClear gameclear;
        public List<Guard> Guards
        { get { return _Guards; } set { _Guards = value; } }
        /// <summary>
        /// Guards are recreated on every Start_GameMain; a guard with zero or fewer hit points
        /// stays in the list but is skipped by every HP check.
        /// </summary>
        List<Guard> _Guards = new List<Guard>();

        /// <summary>
        /// ゲーム処理を初期化する．グラフィックス，入出力，サウンド，ビデオなどの全ゲーム構成 コンポーネントを配置するためにこのメソッドは使われる．
        /// </summary>
        private void InitializeComponent()
        {
            this.graphics = new Microsoft.Xna.Framework.Components.GraphicsComponent();
            this.graphics.BackBufferHeight = 480;
            this.graphics.BackBufferWidth = 640;
            this.graphics.DeviceCreated += new System.EventHandler(this.graphics_DeviceCreated);

            this.Starting += new System.EventHandler<Microsoft.Xna.Framework.GameEventArgs>(this.Addict_Starting);
            this.GameComponents.Add(graphics);
        }
        #endregion
    
        #region GameMainの関数(現状)
        /// <summary>
        /// ゲームのメイン画面を始動する．
        /// </summary>
        private void Start_GameMain()
        {
            // Resets the run counters. FloorStart below raises FloorCount to 1.
            FloorCount = 0;
            FaintedCount = 0;
            Time = 0;
            if (state == null)
            {
                state = new State();
            }
            GameComponents.Add(state);
            state.Start();
            if (floor == null)
            {
                floor = new Floor();
            }
            GameComponents.Add(floor);
            floor.Start();
            //警備が登録されているなら一度画面から取り除く
            foreach (Guard g in Guards)
            {
                GameComponents.Remove(g);
                g.Dispose();
            }
            Guards.Clear();
            // Creates ten guards with no position and 0 HP. FloorStart gives each of them a room,
            // a position and hit points.
            for (int a = 0; a < 10; a++)
            {
                Guards.Add(new Guard());
                GameComponents.Add(Guards[Guards.Count - 1]);
                Guards[Guards.Count - 1].Start();
                Guards[Guards.Count - 1].Top = null;
                Guards[Guards.Count - 1].Left = null;
                Guards[Guards.Count - 1].HitPoints = 0;
            }
            if (stairs == null)
            {
                stairs = new Stairs();
            }
            GameComponents.Add( stairs);
            stairs.Start();

            // The player must exist before FloorStart runs, because FloorStart writes player.Left
            // and player.Top and compares guard and stairs positions with them.
            if (player == null)
            {
                player = new Player();
            }
            GameComponents.Add(player);
            player.Start();


            FloorStart();
        }
        /// <summary>
        /// ゲームのメイン画面を処理する
        /// </summary>
        private void Update_GameMain()
        {
            // Example: at 60 frames per second about 0.0167 s is added per frame, so the fourth
            // frame passes 0.0581 and a turn runs. The remainder is dropped when the timer is
            // reset.
            UpdateTime += (float)this.ElapsedTime.TotalSeconds;
            if (UpdateTime > 0.0581f && player.Exists)
            {
                UpdateTime = 0;
                KeyboardState keyboard = Keyboard.GetState();

                if (keyboard.IsKeyDown(Keys.Escape))
                {
                    Exit();
                    return;
                }
                // The finally block copies the counters to the state panel on every path out of
                // the turn, including the early returns after a mode change.
                try
                {
                    int playerTop = player.Top.Value;
                    int playerLeft = player.Left.Value;
                    // Stays true once a step is accepted, even when the move is later undone by a
                    // surviving guard, so guards still act and Time still advances that turn.
                    bool isPlayerMove = false;
                    #region playerを移動
                    // Only one direction is taken per turn, checked in the order up, down, left,
                    // right. The grid runs from 0 to 26 rows and 0 to 39 columns, and tiles are
                    // indexed [left, top].
                    if (playerTop > 0 && keyboard.IsKeyDown(Keys.Up))
                    {
                        switch (floor.Tiles[playerLeft, playerTop - 1].TileState)
                        {
                            case Tile.TileStateList.Door:
                            case Tile.TileStateList.Floor:
                            case Tile.TileStateList.Passage:
                                playerTop--;
                                isPlayerMove = true;
                                break;
                        }

                    }
                    else if (playerTop < 26 && keyboard.IsKeyDown(Keys.Down))
                    {
                        switch (floor.Tiles[playerLeft, playerTop + 1].TileState)
                        {
                            case Tile.TileStateList.Door:
                            case Tile.TileStateList.Floor:
                            case Tile.TileStateList.Passage:
                                playerTop++;
                                isPlayerMove = true;
                                break;
                        }

                    }
                    else if (playerLeft > 0 && keyboard.IsKeyDown(Keys.Left))
                    {
                        switch (floor.Tiles[playerLeft - 1, playerTop].TileState)
                        {
                            case Tile.TileStateList.Door:
                            case Tile.TileStateList.Floor:
                            case Tile.TileStateList.Passage:
                                playerLeft--;
                                isPlayerMove = true;
                                break;
                        }
                    }
                    else if (playerLeft < 39 && keyboard.IsKeyDown(Keys.Right))
                    {
                        switch (floor.Tiles[playerLeft + 1, playerTop].TileState)
                        {
                            case Tile.TileStateList.Door:
                            case Tile.TileStateList.Floor:
                            case Tile.TileStateList.Passage:
                                playerLeft++;
                                isPlayerMove = true;
                                break;
                        }
                    }
                    #endregion
                    #region 攻撃
                    // A step into a living guard's tile is an attack: 85% chance of dealing 6 to 9
                    // damage from Randomize.Number(6, 9).
                    foreach (Guard g in Guards)
                    {
                        if (g.Top == playerTop && g.Left == playerLeft && g.HitPoints > 0)
                        {
                            if (Randomize.Judgment(85))
                            {
                                g.HitPoints -= Randomize.Number(6, 9);
                            }
                            // If the guard survives, the player's position is reset to the current
                            // one, so the player stays where they were and may take a 30%
                            // counterattack.
                            if (g.HitPoints > 0)
                            {
                                playerTop = player.Top.Value;
                                playerLeft = player.Left.Value;
                                if (Randomize.Judgment(30))
                                {
                                    player.HitPoints -= Randomize.Number(6, 9);
                                    if (player.HitPoints <= 0)
                                    {
                                        player.HitPoints = 0;
                                        // When the player's hit points reach zero, the mode
                                        // switches to GameClear and the turn ends.
                                        GameMode = GameModeList.GameClear;
                                        return;
                                    }
                                }
                            }
                            else
                            {
                                // If the guard drops to zero HP, the player's target coordinates
                                // are kept, so the player moves onto that guard's tile.
                                FaintedCount++;
                            }
                        }
                    }

                    #endregion
                    // Null when the player stands outside any room, for example in a passage;
                    // guards then never see the player as sharing their room.
                    int? playerRoomIndex = floor.Tiles[playerLeft, playerTop].Index;
                    #region 警備
                    if (isPlayerMove)
                    {
                        // Each living guard either fights or approaches when it is in the player's
                        // room. Otherwise it wanders in a random direction. Guards only step onto
                        // Floor tiles, never Door or Passage, and their RoomIndex is not changed
                        // here.
                        foreach (Guard g in Guards)
                        {
                            if (g.HitPoints > 0)
                            {
                                if (playerRoomIndex != null && g.RoomIndex == playerRoomIndex)
                                {
                                    #region 攻撃
                                    //横
                                    if (g.Top == playerTop)
                                    {
                                        // A guard next to the player in the same row attacks with
                                        // an 85% chance of 6 to 9 damage. The player then strikes
                                        // back with a 30% chance, which costs 2 to 4 MindPoints.
                                        if (Math.Abs(g.Left.Value - playerLeft) == 1)
                                        {
                                            if (Randomize.Judgment(85))
                                            {
                                                player.HitPoints -= Randomize.Number(6, 9);
                                                if (player.HitPoints <= 0)
                                                {
                                                    player.HitPoints = 0;
                                                    GameMode = GameModeList.GameClear;
                                                    return;
                                                }
                                            }
                                            if (Randomize.Judgment(30))
                                            {
                                                g.HitPoints -= Randomize.Number(6, 9);
                                                player.MindPoints -= Randomize.Number(2, 4);
                                                if (player.MindPoints <= 0)
                                                {
                                                    player.MindPoints = 0;
                                                    // Running out of MindPoints ends the run in
                                                    // GameOver, while running out of HitPoints leads to
                                                    // GameClear.
                                                    GameMode = GameModeList.GameOver;
                                                    return;
                                                }
                                                if (g.HitPoints <= 0)
                                                {
                                                    FaintedCount++;
                                                }
                                            }
                                            // Skips to the next guard, so a guard that fought this
                                            // turn does not also move.
                                            continue;
                                        }
                                        //横に近づく
                                        int stepLeft = g.Left - playerLeft > 0 ? -1 : 1;
                                        if (floor.Tiles[g.Left.Value + stepLeft, g.Top.Value].TileState == Tile.TileStateList.Floor)
                                        {
                                            g.Left += stepLeft;
                                        }
                                        continue;
                                    }
                                    //縦
                                    if (g.Left == playerLeft)
                                    {
                                        // Same fight rules as the row case, for a guard directly
                                        // above or below the player.
                                        if (Math.Abs(g.Top.Value - playerTop) == 1)
                                        {
                                            if (Randomize.Judgment(85))
                                            {
                                                player.HitPoints -= Randomize.Number(6, 9);
                                                if (player.HitPoints <= 0)
                                                {
                                                    player.HitPoints = 0;
                                                    GameMode = GameModeList.GameClear;
                                                    return;
                                                }
                                            }
                                            if (Randomize.Judgment(30))
                                            {
                                                g.HitPoints -= Randomize.Number(6, 9);
                                                player.MindPoints -= Randomize.Number(2, 4);
                                                if (player.MindPoints <= 0)
                                                {
                                                    player.MindPoints = 0;
                                                    GameMode = GameModeList.GameOver;
                                                    return;
                                                }
                                                if (g.HitPoints <= 0)
                                                {
                                                    FaintedCount++;
                                                }
                                            }
                                            continue;
                                        }
                                        //縦に近づく
                                        int stepTop = g.Top - playerTop > 0 ? -1 : 1;
                                        if (floor.Tiles[g.Left.Value, g.Top.Value + stepTop].TileState == Tile.TileStateList.Floor)
                                        {
                                            g.Top += stepTop;
                                        }
                                        continue;
                                    }
                                    #endregion
                                    #region 追跡
                                    // Reached only when the guard shares neither row nor column
                                    // with the player, so both differences are non-zero. A 50%
                                    // roll chooses a horizontal or vertical step toward the
                                    // player.
                                    int dTop = 0, dLeft = 0;
                                    if (Randomize.Judgment(50))
                                    {
                                        dTop = 0;
                                        dLeft = g.Left - playerLeft > 0 ? -1 : 1;
                                    }
                                    else
                                    {
                                        dTop = g.Top - playerTop > 0 ? -1 : 1;
                                        dLeft = 0;
                                    }
                                    if (floor.Tiles[g.Left.Value + dLeft, g.Top.Value + dTop].TileState == Tile.TileStateList.Floor)
                                    {
                                        g.Top += dTop;
                                        g.Left += dLeft;
                                    }
                                    continue;
                                    #endregion
                                }
                                #region ランダム
                                int moveTop = 0, moveLeft = 0;
                                // Each of the four cases maps a roll to one direction, and the
                                // step is made only if the target tile is Floor.
                                switch (Randomize.Number(0, 3))
                                {
                                    case 0:
                                        moveTop = -1;
                                        moveLeft = 0;
                                        break;
                                    case 1:
                                        moveTop = 1;
                                        moveLeft = 0;
                                        break;
                                    case 2:
                                        moveTop = 0;
                                        moveLeft = -1;
                                        break;
                                    case 3:
                                        moveTop = 0;
                                        moveLeft = 1;
                                        break;
                                }
                                switch (floor.Tiles[g.Left.Value + moveLeft, g.Top.Value + moveTop].TileState)
                                {
                                    case Tile.TileStateList.Floor:
                                        g.Left += moveLeft;
                                        g.Top += moveTop;
                                        break;
                                    default:
                                        break;
                                }
                                #endregion
                            }
                        }
                        // The player's new position is stored only after all the guards have
                        // acted, so guard fights above use the player's earlier hit points and the
                        // new coordinates.
                        player.Top = playerTop;
                        player.Left = playerLeft;
                        Time++;



                        // Keeps Time at 99999 and ends the run once it would go beyond that.
                        if (Time > 99999)
                        {
                            Time = 99999;
                            GameMode = GameModeList.GameOver;
                            return;
                        }
                        // Every 50th turn there is a 25% chance to lose one MindPoint, and only
                        // while it is above 2, so this path never takes MindPoints below 2.
                        if (Time % 50 == 0 && player.MindPoints > 2 && Randomize.Judgment(25))
                        {
                            player.MindPoints--;
                        }
                    }
                    #endregion

                    #region 徐々に見えてくる
                    //階段に到達したら次のフロアへ
                    if (player.Left.Value == stairs.Left.Value && player.Top.Value == stairs.Top.Value)
                    {
                        Time += 10;
                        if (Time > 99999)
                        {
                            Time = 99999;
                            GameMode = GameModeList.GameOver;
                            return;
                        }
                        if (FloorCount >= 99)
                        {
                            GameMode = GameModeList.GameOver;
                            return;
                        }

                        // Builds the next floor and returns, so the reveal below waits until the
                        // next turn, on the new layout.
                        FloorStart();
                        return;
                    }

                    //上下左右の判定
                    if (player.Top.Value > 0)
                    {
                        if (floor.Tiles[player.Left.Value, player.Top.Value - 1].TileState == Tile.TileStateList.Passage)
                        {
                            floor.Tiles[player.Left.Value, player.Top.Value - 1].Visited = true;
                        }
                    }
                    if (player.Top.Value < 26)
                    {
                        if (floor.Tiles[player.Left.Value, player.Top.Value + 1].TileState == Tile.TileStateList.Passage)
                        {
                            floor.Tiles[player.Left.Value, player.Top.Value + 1].Visited = true;
                        }
                    }
                    if (player.Left.Value > 0)
                    {
                        if (floor.Tiles[player.Left.Value - 1, player.Top.Value].TileState == Tile.TileStateList.Passage)
                        {
                            floor.Tiles[player.Left.Value - 1, player.Top.Value].Visited = true;
                        }
                    }
                    if (player.Left.Value < 39)
                    {
                        if (floor.Tiles[player.Left.Value + 1, player.Top.Value].TileState == Tile.TileStateList.Passage)
                        {
                            floor.Tiles[player.Left.Value + 1, player.Top.Value].Visited = true;
                        }
                    }
                    //自分が部屋に訪れた
                    if (floor.Tiles[player.Left.Value, player.Top.Value].Index != null)
                    {
                        // Turns a room index back into grid coordinates, the reverse of y *
                        // PLACEMENT_ROOM_COLS + x in FloorStart. For example, with
                        // PLACEMENT_ROOM_COLS of 3, index 5 gives x 2 and y 1.
                        int index = floor.Tiles[player.Left.Value, player.Top.Value].Index.Value;
                        int x = index % Rule.PLACEMENT_ROOM_COLS;
                        int y = index / Rule.PLACEMENT_ROOM_COLS;
                        if (floor.Rooms[x, y].Visited == false)
                        {
                            floor.VisitedRoom(x, y);
                            // Entering the stairs' room for the first time also marks the stairs
                            // as visited.
                            if (index == stairs.RoomIndex)
                            {
                                stairs.Visited = true;
                            }
                        }
                    }

                    #endregion
                }
                finally
                {
                    // Copies the counters and the player's points to the state component for
                    // display.
                    state.FloorCount = FloorCount;
                    state.Time = Time;
                    state.HitPoints = player.HitPoints;
                    state.MindPoints = player.MindPoints;
                    state.FaintedCount = FaintedCount;
                }
            }
        }
        /// <summary>
        /// フロアを作りプレイヤーと階段の位置を決める
        /// </summary>
        private void FloorStart()
        {
            // Needs MakeFloor to leave at least one room whose Exists is true; otherwise the
            // room-picking loops below never end.
            floor.MakeFloor();
            FloorCount++;

            int Rndx = 0, Rndy = 0;
            do
            {
                Rndx = Randomize.Number(0, 2);
                Rndy = Randomize.Number(0, 2);
            } while (floor.Rooms[Rndx, Rndy].Exists == false);
            floor.VisitedRoom(Rndx, Rndy);

            // Places the player at least one tile inside the chosen room's edges, and marks that
            // room visited beforehand.
            player.Left = Randomize.Number(floor.Rooms[Rndx, Rndy].Left.Value + 1, floor.Rooms[Rndx, Rndy].Right.Value - 1);
            player.Top = Randomize.Number(floor.Rooms[Rndx, Rndy].Top.Value + 1, floor.Rooms[Rndx, Rndy].Bottom.Value - 1);
            // Keeps the player's room index so the stairs can be marked visited when they fall in
            // the same room.
            int index = Rndy * Rule.PLACEMENT_ROOM_COLS + Rndx;
            do
            {
                Rndx = Randomize.Number(0, 2);
                Rndy = Randomize.Number(0, 2);
            } while (floor.Rooms[Rndx, Rndy].Exists == false);
            do
            {
                // Places the stairs at least two tiles inside the room's edges, choosing again
                // until they do not sit on the player's tile.
                stairs.Left = Randomize.Number(floor.Rooms[Rndx, Rndy].Left.Value + 2, floor.Rooms[Rndx, Rndy].Right.Value - 2);
                stairs.Top = Randomize.Number(floor.Rooms[Rndx, Rndy].Top.Value + 2, floor.Rooms[Rndx, Rndy].Bottom.Value - 2);
                stairs.RoomIndex = Rndy * Rule.PLACEMENT_ROOM_COLS + Rndx;
                if (index == stairs.RoomIndex)
                {
                    stairs.Visited = true;
                }
                else
                {
                    stairs.Visited = false;
                }
            } while (stairs.Left == player.Left && stairs.Top == player.Top);
            // Each guard gets a random existing room and a tile one step inside its edges that is
            // not the player's. Guards may share a tile with each other or with the stairs.
            foreach (Guard g in Guards)
            {
                do
                {
                    Rndx = Randomize.Number(0, 2);
                    Rndy = Randomize.Number(0, 2);
                } while (floor.Rooms[Rndx, Rndy].Exists == false);
                do
                {
                    g.Left = Randomize.Number(floor.Rooms[Rndx, Rndy].Left.Value + 1, floor.Rooms[Rndx, Rndy].Right.Value - 1);
                    g.Top = Randomize.Number(floor.Rooms[Rndx, Rndy].Top.Value + 1, floor.Rooms[Rndx, Rndy].Bottom.Value - 1);
                } while (g.Left == player.Left && g.Top == player.Top);
                g.RoomIndex = Rndy * Rule.PLACEMENT_ROOM_COLS + Rndx;
                // Guard HP grows with depth. Example: on floor 3, a roll of 10 gives 13 hit
                // points.
                g.HitPoints = Randomize.Number(9, 15)+FloorCount;
            }
        }
        #endregion

        #region Titleの関数と変数(現状)
        /// <summary>
        /// タイトル画面を始動する．
        /// </summary>
        private void Start_Title()
        {
            if (title == null)
            {
                title = new Title();
            }
            // Adds the title component after the setter, or startup, has left only the graphics
            // component in the list.
            GameComponents.Add(title);
            title.Start();
        }
        /// <summary>
        /// タイトル画面を処理する
        /// </summary>
        private void Update_Title()
        {
            KeyboardState keyboard = Keyboard.GetState();

            if (keyboard.IsKeyDown(Keys.Escape))
            {
                Exit();
                return;
            }
            // Space starts a new run through the GameMode setter, which calls Start_GameMain.
            if (keyboard.IsKeyDown(Keys.Space))
            {
                GameMode = GameModeList.GameMain;
            }
        }
        #endregion
        #region GameOverの関数と変数(現状)
        /// <summary>
        /// Shows the game-over screen together with the state panel, so the last values copied by
        /// Update_GameMain stay visible.
        /// </summary>
        private void Start_GameOver()
        {
            if (gameover == null)
            {
                gameover = new GameOver();
            }
            GameComponents.Add(gameover);
            gameover.Start();

            if (state == null)
            {
                state = new State();
            }
            GameComponents.Add(state);
            state.Start();
        }
        private void Update_GameOver()
        {
            // Escape is the only input read here; nothing returns the game to the title screen.
            KeyboardState keyboard = Keyboard.GetState();

            if (keyboard.IsKeyDown(Keys.Escape))
            {
                Exit();
            }
        }
        #endregion
        #region GameClearの関数(現状)
        /// <summary>
        /// Shows the game-clear screen together with the state panel, in the same way as
        /// Start_GameOver.
        /// </summary>
        private void Start_GameClear()
        {
            if (gameclear == null)
            {
                gameclear = new GameClear();
            }
            GameComponents.Add(gameclear);
            gameclear.Start();

            if (state == null)
            {
                state = new State();
            }
            GameComponents.Add(state);
            state.Start();
        }
        private void Update_GameClear()
        {
            // Escape is the only input read here, as on the game-over screen.
            KeyboardState keyboard = Keyboard.GetState();

            if (keyboard.IsKeyDown(Keys.Escape))
            {
                Exit();
            }
        }
        #endregion
    }
}
