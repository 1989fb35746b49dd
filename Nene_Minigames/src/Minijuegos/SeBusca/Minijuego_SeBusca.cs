using System;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework;
using RenteRa.objetosDibujables;
using Nene_Minigames.Configuracion;
using Nene_Minigames.Idiomas;

namespace Nene_Minigames.Minijuegos.SeBusca
{
    /// <summary>
    /// Minigame where each player must find their target face in a grid before the stopwatch runs
    /// out. Flow: CARGANDO → SELECCION_CARAS → MOSTRAR_SOLUCION_1/2/3 →
    /// CALCULAR_RESULTADO_MINIJUEGO → FIN_JUEGO. Reset rebuilds every face, target and hand in
    /// place, and the constructor allocates them only once.
    /// </summary>
    public class Minijuego_SeBusca : Minijuego
    {
        /// <summary>
        /// 25 is the pool size. The largest layout (levels 4 and 5) uses 24 faces, in 8 columns and
        /// 3 rows.
        /// </summary>
        private const int NUM_MAX_CARAS = 25;                             //Número máximo de caras que pueden salir en el juego

        private enum Estado
        {
            CARGANDO,
            SELECCION_CARAS,                
            MOSTRAR_SOLUCION_1,
            MOSTRAR_SOLUCION_2,
            MOSTRAR_SOLUCION_3,
            CALCULAR_RESULTADO_MINIJUEGO,            //Cálculo del resultado del minijuego
            FIN_JUEGO,              //Juego terminado
        };

        private Estado estado = Estado.CARGANDO;                            //Estado del nivel actual

        private Texto textoEncuentraCara = null;                            //Texto de instrucciones que indica al usuario que debe seleccionar una cara
        private Cronometro cronometro = null;                               //Cronómetro del juego (el tiempo del juego se detendrá cuando todos los jugadores hayan seleccionado su cara)

        private Cara[] carasABuscar = null;                                 //Caras que hay que buscar. Sobre estas caras dibujaremos las calaveras de cada jugador, mostrándolas lentamente hasta su posición final
        private Fotograma[] fotogramaAurasCarasABuscar = null;              //Aura de color para marcar la cara a buscar de cada usuario {Azul, Rojo, Verde, Amarillo}
        private int[] posicionCarasABuscar = null;                          //Posición de las caras a buscar en el array {caras}
        private Cara[] caras = null;                                        //Todas las caras que se están dibujando en el juego
        private Mano[] manos = null;                                        //Manos/Calaveras que recorren las caras dibujadas. {0:Azul, 1:Rojo, 2:Verde, 3:Amarillo}
        private int numCarasMostradas = 0;                                  //Número de caras distintas que se muestran en el instante actual

        private Vector2[] velocidadesCarasABuscar = null;                   //Velocidades de las caras a buscar cuando las estamos moviendo de su posición original a su posición final                
        private LluviaEstrellas[] lluviasEstrellas = null;                  //Lluvias de estrellas que se dibujan en las manos/calaveras de todos los jugadores que han acertado (tienen seleccionada la cara correcta)

        private TimeSpan instanteInicioMostrarFinTiempo = TimeSpan.Zero;    //Instante en el que se inicia la animación de lluvia de estrellas


        public Minijuego_SeBusca(InfoJugadores infoJugadores, GraphicsDeviceManager graphics, ContentManager content) : base(infoJugadores, graphics, content)
        {
            //Creamos el cronómetro
            cronometro = new Cronometro(motorGrafico2D, true);
            motorGrafico2D.AddObjetoDibujable(cronometro);

            //Creamos el texto de "Busca la cara........."
            textoEncuentraCara = new Texto(motorGrafico2D.CargarFuente("fuentes\\fuente_20"), "", Color.White);
            textoEncuentraCara.SetDistanciaSombra(2);
            motorGrafico2D.AddObjetoDibujable(textoEncuentraCara);

            //Creamos las caras que se mostrarán por la pantalla
            caras = new Cara[NUM_MAX_CARAS];
            for (int i = 0; i < caras.Length; i++)
            {
                caras[i] = new Cara(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(caras[i]);
            }

            //Creamos los posibles marcadores de las caras a buscar (auras de colores)
            carasABuscar = new Cara[InfoJugadores.NUM_MAX_JUGADORES];
            fotogramaAurasCarasABuscar = new Fotograma[InfoJugadores.NUM_MAX_JUGADORES];
            posicionCarasABuscar = new int[InfoJugadores.NUM_MAX_JUGADORES];
            velocidadesCarasABuscar = new Vector2[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < carasABuscar.Length; i++)
            {
                //Creamos un aura de color para marcar la cara a buscar de cada jugador
                fotogramaAurasCarasABuscar[i] = new Fotograma(motorGrafico2D.CargarTextura("texturas\\minijuegos\\seBusca\\seBusca"), Rectangle.Empty);
                motorGrafico2D.AddObjetoDibujable(fotogramaAurasCarasABuscar[i]);
                carasABuscar[i] = new Cara(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(carasABuscar[i]);
                velocidadesCarasABuscar[i] = Vector2.Zero;
            }

            //Creamos las manos de los jugadores
            manos = new Mano[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < manos.Length; i++)
            { 
                // Every hand gets the shared caras array, so the faces rebuilt in Reset are the
                // ones the hands select.
                manos[i] = new Mano(motorGrafico2D, caras);
            }

            //Creamos las lluvias de estrellas (se dibujan en la posición donde se dibujaba la cara a buscar)
            lluviasEstrellas = new LluviaEstrellas[InfoJugadores.NUM_MAX_JUGADORES];
            for (int i = 0; i < lluviasEstrellas.Length; i++)
            {
                lluviasEstrellas[i] = new LluviaEstrellas(motorGrafico2D);
                motorGrafico2D.AddObjetoDibujable(lluviasEstrellas[i]);
            }
        }

        /// <summary>
        /// Calcula el número de caras que deben mostrarse por pantalla, para el nivel de dificultad indicado
        /// </summary>
        /// <param name="nivelDificultad">Nivel de dificultad actual</param>
        public static int GetNumCarasMostradas(int nivelDificultad)
        {
            // Levels outside 0–5 fall back to 10 faces.
            int numCarasMostradas = 10;

            switch (nivelDificultad)
            {
                case 0: numCarasMostradas = 10; break;
                case 1: numCarasMostradas = 10; break;
                case 2: numCarasMostradas = 18; break;
                case 3: numCarasMostradas = 18; break;
                case 4: numCarasMostradas = 24; break;
                case 5: numCarasMostradas = 24; break;
            }

            return numCarasMostradas;
        }

        /// <summary>
        /// Calcula la duración en segundos que tendrá el minijuego
        /// </summary>
        /// <param name="nivelDificultad">Nivel de dificultad actual</param>
        public static int GetDuracionSegundosMinijuego(int nivelDificultad)
        {
            // Odd levels halve the pressure: same face count as the level below, but 6 s instead
            // of 10 s. Levels outside 0–5 get 10 s.
            int duracionSegundos = 10;

            switch (nivelDificultad)
            {
                case 0: duracionSegundos = 10; break;
                case 1: duracionSegundos = 6; break;
                case 2: duracionSegundos = 10; break;
                case 3: duracionSegundos = 6; break;
                case 4: duracionSegundos = 10; break;
                case 5: duracionSegundos = 6; break;
            }

            return duracionSegundos;
        }


        /// <summary>
        /// Reiniciamos el minijuego
        /// </summary>
        public override void Reset(float nivelDificultad)
        {
            //Indicamos el nivel de dificultad del último minijuego reseteado
            InfoMinijuegos.SetNivelDificultad(nivelDificultad, InfoMinijuegos.TipoMinijuego.SE_BUSCA);

            // CARGANDO makes Update do nothing while the layout is rebuilt. The state becomes
            // SELECCION_CARAS only at the end of Reset.
            estado = Estado.CARGANDO;

            numCarasMostradas = GetNumCarasMostradas((int)nivelDificultad);                     //Número de caras que se mostrarán en el juego           
            int duracionSegundos = GetDuracionSegundosMinijuego((int) nivelDificultad);         //Duración del minijuego (cuando se acabe el minijuego todos los jugadores habrán seleccionado su cara)
            int numCarasPorFila = 5;                                                            //Número de caras que se dibujarán por fila
            Vector2 posicionEsquinaIzqArribaCaras = Vector2.Zero;                               //Posición de la esquina superior izquierda del bloque de caras que se mostrará por pantalla
            float escala = 0;                                                                   //Escala con la que se dibujarán las caras en el minijuego

            //Calculamos el número de caras por fila y la posición de la esquina superior izquierda del juego (en función del número de caras mostradas en pantalla)
            switch ((int) nivelDificultad)
            {
                case 0:
                    numCarasPorFila = 5;
                    posicionEsquinaIzqArribaCaras = new Vector2(155, 245);
                    escala = 1;
                    break;

                case 1:
                    numCarasPorFila = 5;
                    posicionEsquinaIzqArribaCaras = new Vector2(155, 245);
                    escala = 1;
                    break;

                case 2:
                    numCarasPorFila = 6;
                    posicionEsquinaIzqArribaCaras = new Vector2(240, 220);
                    escala = 0.7f;
                    break;

                case 3:
                    numCarasPorFila = 6;
                    posicionEsquinaIzqArribaCaras = new Vector2(240, 220);
                    escala = 0.7f;
                    break;

                case 4:
                    numCarasPorFila = 8;
                    posicionEsquinaIzqArribaCaras = new Vector2(138, 245);
                    escala = 0.65f;
                    break;

                case 5:
                    numCarasPorFila = 8;
                    posicionEsquinaIzqArribaCaras = new Vector2(138, 245);
                    escala = 0.65f;
                    break;
            }

            

            //Creamos la cara a buscar de cada jugador
            for (int i = 0; i < carasABuscar.Length; i++)
            {                
                // Slots not controlled by anyone keep this grey tint. Controlled players get a
                // light version of their colour.
                Color colorCaraABuscar = new Color(80, 80, 80, 255);

                //1. Mostramos la cara a buscar solamente si el jugador i está siendo controlado por algún usuario
                if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                {
                    fotogramaAurasCarasABuscar[i].SetVisible(true);

                    //Asignamos un color al aura de cada jugador
                    switch (infoJugadores.GetInfoJugador(i).GetColor())
                    {
                        case InfoJugador.ColorJugador.AZUL:
                            fotogramaAurasCarasABuscar[i].SetRectanguloOrigenImagen(new Rectangle(0, 222, 197, 224));
                            colorCaraABuscar = new Color(180, 180, 255);
                            break;

                        case InfoJugador.ColorJugador.ROJO:
                            fotogramaAurasCarasABuscar[i].SetRectanguloOrigenImagen(new Rectangle(203, 222, 197, 224));
                            colorCaraABuscar = new Color(255, 180, 180);
                            break;

                        case InfoJugador.ColorJugador.VERDE:
                            fotogramaAurasCarasABuscar[i].SetRectanguloOrigenImagen(new Rectangle(406, 222, 197, 224));
                            colorCaraABuscar = new Color(180, 255, 180);
                            break;

                        case InfoJugador.ColorJugador.AMARILLO:
                            fotogramaAurasCarasABuscar[i].SetRectanguloOrigenImagen(new Rectangle(609, 222, 197, 224));
                            colorCaraABuscar = new Color(255, 255, 180);
                            break;
                    }
                }
                else
                {
                    fotogramaAurasCarasABuscar[i].SetVisible(false);
                }

                // Target slots are 145 px apart horizontally, one per player index. The aura is
                // drawn 9 px left and 5 px up of the face, at the same 0.7 scale.
                fotogramaAurasCarasABuscar[i].SetPosicion(new Vector2(566 + 145 * i, 76));
                fotogramaAurasCarasABuscar[i].SetEscala(0.7f);

                //2. Le asignamos una cara aleatoria a la cara a buscar del jugador i
                bool encontradaCara;
                // Rejection sampling. Cara.Reset picks a new face each pass, and the pass repeats
                // until it differs from every earlier target. This only ends if there are more
                // distinct faces than player slots.
                do
                {
                    // The preview shows the target at scale 0.7. MOSTRAR_SOLUCION_2 later brings
                    // it to the grid scale.
                    carasABuscar[i].Reset(new Vector2(575 + 145 * i, 81), 0.7f, colorCaraABuscar);
                    encontradaCara = false;

                    //Comprobamos que la cara seleccionada es distinta a todas las caras anteriores (seleccionadas con un menor índice i)
                    int j = i - 1;
                    while (j >= 0 && !encontradaCara)
                    {
                        if (carasABuscar[i].EsCaraIgualA(carasABuscar[j])) encontradaCara = true;
                        j--;
                    }
                }
                while (encontradaCara);
            }

            //3. Seleccionamos la posición de cada cara a buscar en el array {caras}. Nos aseguramos que en cada posición haya una cara distinta
            Random random = new Random();
            for (int i = 0; i < posicionCarasABuscar.Length; i++)
            {
                bool encontradaPosicionCara;
                do
                {
                    // Target positions are drawn for every player slot, whether or not someone
                    // controls it, so numCarasMostradas must be at least NUM_MAX_JUGADORES or this
                    // retry loop can never finish. The smallest layout shows 10 faces.
                    posicionCarasABuscar[i] = random.Next(0, numCarasMostradas); 
                    encontradaPosicionCara = false;
                    
                    //Comprobamos que la posición seleccionada es distinta a todas las posiciones de las caras a buscar anteriores (las caras con un menor índice i)
                    int j = i - 1;
                    while (j >= 0 && !encontradaPosicionCara)
                    {
                        if (posicionCarasABuscar[i] == posicionCarasABuscar[j]) encontradaPosicionCara = true;
                        j--;
                    }
                }
                while (encontradaPosicionCara);
            }

            //4. Creamos las caras que hay que mostrar por pantalla
            for (int i = 0; i < caras.Length; i++)
            {
                // Only the first numCarasMostradas faces are used. The rest are hidden but stay
                // allocated, up to NUM_MAX_CARAS.
                if (i < numCarasMostradas)
                {
                    caras[i].SetVisible(true);

                    //Miramos si la cara i corresponde a la cara correcta a buscar de algún jugador
                    bool encontradoJugadorConCaraABuscar = false;
                    int numJugador = 0;
                    int j = 0;
                    while (j < posicionCarasABuscar.Length && !encontradoJugadorConCaraABuscar)
                    {
                        if (posicionCarasABuscar[j] == i)
                        {
                            encontradoJugadorConCaraABuscar = true;
                            numJugador = j;
                        }
                        j++;
                    }

                    //Creamos la cara de acuerdo a si se trata de una cara a buscar o no
                    if (encontradoJugadorConCaraABuscar)
                    {
                        //Si se trata de una cara a buscar, copiamos la cara a buscar del jugador en esta posición
                        caras[i].Reset(
                            carasABuscar[numJugador],
                            new Vector2(posicionEsquinaIzqArribaCaras.X + 190 * (i % numCarasPorFila) * escala, posicionEsquinaIzqArribaCaras.Y + 210 * (i / numCarasPorFila) * escala),
                            escala,
                            Color.White);
                    }
                    else
                    {
                        //Si la cara no es una cara a buscar, debemos seleccionar una cara aleatoria entre todas las caras disponibles, pero nos aseguramos que no sea igual a ninguna cara a buscar, ni a las caras anteriores ya seleccionadas                        
                        bool encontradaCara;                        
                        // A decoy is redrawn until it matches no target, including targets of
                        // uncontrolled slots, and no earlier face in the grid. The face set must
                        // therefore hold at least numCarasMostradas distinct faces, or this loop
                        // never ends.
                        do
                        {
                            caras[i].Reset(
                                new Vector2(posicionEsquinaIzqArribaCaras.X + 190 * (i % numCarasPorFila) * escala, posicionEsquinaIzqArribaCaras.Y + 210 * (i / numCarasPorFila) * escala),
                                escala, 
                                Color.White);
                            encontradaCara = false;

                            //Comprobamos que la cara no sea igual a ninguna cara a buscar
                            j = 0;
                            while (j < carasABuscar.Length && !encontradaCara)
                            {
                                if (caras[i].EsCaraIgualA(carasABuscar[j])) encontradaCara = true;
                                j++;
                            }

                            //Comprobamos que la cara no sea igual a ninguna cara que hayamos seleccionado antes
                            j = i - 1;
                            while (j >= 0 && !encontradaCara)
                            {
                                if (caras[i].EsCaraIgualA(caras[j])) encontradaCara = true;
                                j--;
                            }                            
                        }
                        while (encontradaCara);
                    }
                }
                else
                {
                    caras[i].SetVisible(false);
                }
            }

            //5. Creamos las manos de los jugadores
            for (int i = 0; i < manos.Length; i++)
            {
                // Hands need the face count and row width to move over the grid, so they are reset
                // only after the layout has been decided.
                manos[i].Reset(infoJugadores.GetInfoJugador(i), numCarasMostradas, numCarasPorFila);
            }

            //6. Establecemos el texto de encontrar la cara                        
            textoEncuentraCara.SetTexto(Idioma.Traducir("BuscaCara") + ":");
            // The text is centred horizontally on x=347 by subtracting half its measured width.
            // This must run after SetTexto.
            textoEncuentraCara.SetPosicion(new Vector2(347 - textoEncuentraCara.GetAncho() / 2, 100));

            //7. Iniciamos el cronómetro
            cronometro.Reset(new Vector2(265, 150), 1, Color.White);
            // The stopwatch counts in milliseconds, so 6 s becomes 6000.
            cronometro.Start(duracionSegundos * 1000);

            estado = Estado.SELECCION_CARAS;
        }

        /// <summary>
        /// Indica si el minijuego ha finalizado
        /// </summary>
        public override bool GetHaFinalizadoMinijuego()
        {
            return estado == Estado.FIN_JUEGO;
        }

        /// <summary>
        /// Reanuda el minijuego
        /// </summary>
        /// <param name="gameTime">Datos temporales de la ejecución del juego</param>
        public override void ReanudarMinijuego(GameTime gameTime)
        {
            // The stopwatch is resumed only during selection. In the other states it has already
            // finished or is no longer used.
            if (estado == Estado.SELECCION_CARAS) cronometro.ReanudarCuentaDesdeInstanteActual(gameTime);
        }

        /// <summary>
        /// Actualizamos la lógica del videojuego
        /// </summary>
        /// <param name="gameTime">Datos temporales de la ejecución del juego</param>
        public override void Update(GameTime gameTime)
        {        
            switch (estado)
            {
                case Estado.CARGANDO: break;

                //1. En este estado cada jugador ha de seleccionar una cara. Movemos las manos de cada jugador sobre las caras del juego y comprobamos las interacciones con jugadores
                case Estado.SELECCION_CARAS:
                    cronometro.Update(gameTime);                    

                    // When time runs out, the hands still get this frame's Update, and the
                    // all-selected check below can set the same state again.
                    if (cronometro.HaFinalizadoLaCuenta()) estado = Estado.MOSTRAR_SOLUCION_1;

                    //Movemos las manos
                    for (int i = 0; i < manos.Length; i++)
                    {
                        manos[i].Update(gameTime, cronometro);
                    }

                    //Miramos si todos los jugadores controlados han seleccionado una cara
                    bool todosSeleccionadoCara = true;
                    for (int i = 0; i < manos.Length && todosSeleccionadoCara; i++)
                    {
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            if (!manos[i].GetJugadorHaSeleccionadoUnaCara()) todosSeleccionadoCara = false;
                        }
                    }
                    
                    //Si todos han seleccionado su cara finalizamos la búsqueda de caras y mostramos la solución
                    if (todosSeleccionadoCara) estado = Estado.MOSTRAR_SOLUCION_1; 
                    break;

                //2. En este estado mostramos la cara correcta de cada jugador
                case Estado.MOSTRAR_SOLUCION_1:
                    
                    //1. Pintamos con un color oscuro aquellas caras que no corresponden con la cara a buscar de ningún jugador
                    for (int i = 0; i < numCarasMostradas; i++)
                    {
                        //Comprobamos que la cara i no corresponde a la cara a buscar de ningún jugador
                        Color colorCara = new Color(80, 80, 80, 255);
                        for (int j = 0; j < carasABuscar.Length; j++)
                        {
                            if (infoJugadores.GetInfoJugador(j).GetControladoPorUsr())
                            {
                                // Only targets of controlled players stay bright. Cells holding an
                                // uncontrolled slot's target are darkened like decoys.
                                if (posicionCarasABuscar[j] == i) colorCara = Color.White;
                            }
                        }

                        //Establecemos el color de la cara más oscuro, para mostrar la cara correcta en un color más claro
                        caras[i].SetModulacioColor(colorCara);
                    }

                    //2. Ocultamos los fotogramas con el aura de las caras a buscar, para evitar que interfieran con la calavera del jugador encima de la cara que busca
                    for (int i = 0; i < fotogramaAurasCarasABuscar.Length; i++)
                    {
                        // All auras are hidden, including unused ones, because the target faces
                        // are about to fly onto the grid.
                        fotogramaAurasCarasABuscar[i].SetVisible(false);
                    }


                    //2. Fijamos las velocidades con las que hay que mover hasta su posición final a cada uno de las caras a buscar (de manera que tardarán unos 40 frames en llevarse a su posición final)
                    for (int i = 0; i < carasABuscar.Length; i++)
                    {
                        // Velocities are computed for every slot, but MOSTRAR_SOLUCION_2 only
                        // moves the faces of controlled players.
                        Vector2 posOriginal = carasABuscar[i].GetPosicion();
                        Vector2 posDestino = caras[posicionCarasABuscar[i]].GetPosicion();
                        // Dividing by 40 makes each target reach its grid cell in about 40 Update
                        // calls. Example: a move from x=575 to x=373 gives a step of -5.05 px per
                        // frame.
                        velocidadesCarasABuscar[i].X = (posDestino.X - posOriginal.X) / 40;
                        velocidadesCarasABuscar[i].Y = (posDestino.Y - posOriginal.Y) / 40;
                    }

                    estado = Estado.MOSTRAR_SOLUCION_2;
                    break;

                //3. Movemos cada una de las caras a buscar hasta su posición final, para mostrar la cara correcta a cada jugador
                case Estado.MOSTRAR_SOLUCION_2:
                    bool haFinalizadoMostrarSolucion = true;
                    for (int i = 0; i < carasABuscar.Length; i++)
                    {
                        //Movemos solamente aquellas caras a buscar que sean de un usuario
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            //Volvemos la cara a buscar a su tamaño original 
                            float escala = carasABuscar[i].GetEscala();
                            // Scale moves 0.01 per frame toward the grid scale. Example: from 0.7
                            // to 0.65 takes 5 frames. Scale never holds up the end of the
                            // animation, because the snap in the else branch forces the exact grid
                            // scale.
                            if (escala < caras[posicionCarasABuscar[i]].GetEscala()) escala += 0.01f;
                            if (escala > caras[posicionCarasABuscar[i]].GetEscala()) escala -= 0.01f;
                            carasABuscar[i].SetEscala(escala);

                            Vector2 posOriginal = carasABuscar[i].GetPosicion();
                            Vector2 posDestino = caras[posicionCarasABuscar[i]].GetPosicion();

                            //Movemos la cara a buscar
                            if (Math.Abs(posOriginal.X - posDestino.X) > Math.Abs(velocidadesCarasABuscar[i].X) && 
                                Math.Abs(posOriginal.Y - posDestino.Y) > Math.Abs(velocidadesCarasABuscar[i].Y))
                            {
                                posOriginal += velocidadesCarasABuscar[i];
                                carasABuscar[i].SetPosicion(posOriginal);
                                // A single face still moving keeps the whole state in
                                // MOSTRAR_SOLUCION_2, so the stars start together for all players.
                                haFinalizadoMostrarSolucion = false;
                            }
                            //Ajustamos el posicionamiento final de la cara a buscar en su lugar correspondiente
                            else
                            {
                                carasABuscar[i].SetPosicion(posDestino);
                                carasABuscar[i].SetEscala(caras[posicionCarasABuscar[i]].GetEscala());
                            }
                        }
                    }

                    //Si ha llegado a su fin la animación de mover las caras a buscar a su lugar, preparamos la animación de lluvias de estrellas
                    if (haFinalizadoMostrarSolucion)
                    {
                        for (int i = 0; i < manos.Length; i++)
                        {
                            //Lanzamos la lluvia de estrellas solamente en el caso que el jugador este siendo controlado por el usuario y en el caso de que haya seleccionado su cara correcta
                            if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                            {
                                if (manos[i].GetJugadorHaSeleccionadoUnaCara())
                                {
                                    // A hit means the selected grid index equals this player's
                                    // target index. Comparing positions is enough, because every
                                    // other cell holds a different face.
                                    if (manos[i].GetNumCaraSeleccionada() == posicionCarasABuscar[i])
                                    {
                                        Vector2 posLluviaEstrellas = carasABuscar[i].GetPosicion();                                    
                                        // Stars are centred on the face: its top-left corner plus
                                        // half its width and height, taken after the face has
                                        // snapped into its grid cell.
                                        posLluviaEstrellas.X = posLluviaEstrellas.X + carasABuscar[i].GetAnchoCara() / 2;
                                        posLluviaEstrellas.Y = posLluviaEstrellas.Y + carasABuscar[i].GetAltoCara() / 2;
                                        lluviasEstrellas[i].Reset(posLluviaEstrellas,
                                                                  InfoJugador.ColorJugadorToInt(infoJugadores.GetInfoJugador(i).GetColor()),
                                                                  15,
                                                                  true);
                                    }
                                }
                            }
                        }

                        instanteInicioMostrarFinTiempo = gameTime.TotalGameTime;
                        estado = Estado.MOSTRAR_SOLUCION_3;
                    }
                    break;

                //4. Movemos las lluvias de estrellas y acabamos el minijuego cuando se terminen
                case Estado.MOSTRAR_SOLUCION_3:
                    bool haFinalizadoLluviaEstrellas = true;
                    for (int i = 0; i < lluviasEstrellas.Length; i++)
                    {
                        lluviasEstrellas[i].Update(gameTime);
                        if (!lluviasEstrellas[i].HaFinalizado()) haFinalizadoLluviaEstrellas = false;
                    }

                    //Miramos si han pasado 3 segundos desde el inicio de la lluvia de estrellas y si ha finalizado
                    if (haFinalizadoLluviaEstrellas && (gameTime.TotalGameTime.Subtract(instanteInicioMostrarFinTiempo).Seconds >= 3))
                    {
                        estado = Estado.CALCULAR_RESULTADO_MINIJUEGO;
                    }
                    break;

                //5. En este estado calculamos el resultado del minijuego
                case Estado.CALCULAR_RESULTADO_MINIJUEGO:

                    for (int i = 0; i < manos.Length; i++)
                    {
                        // The stored difficulty is truncated to an int for the score and duration.
                        // It is the value saved by Reset for SE_BUSCA.
                        float nivelDificultad = InfoMinijuegos.GetNivelDificultad(InfoMinijuegos.TipoMinijuego.SE_BUSCA);
                        bool haAcertado = false;          //Indica si el jugador ha acertado el minijuego
                        string textoAcierto = "";         //Texto del último acierto
                        string textoFallo = "";           //Texto del último fallo
                        int ptsNeneGanados = 0;           //Puntos de nene ganados en el último juego (en el caso que el usuario haya acertado)

                        //Solamente calculamos los aciertos/fallos en el caso que el jugador esté siendo controlado
                        if (infoJugadores.GetInfoJugador(i).GetControladoPorUsr())
                        {
                            if (manos[i].GetJugadorHaSeleccionadoUnaCara())
                            {
                                if (manos[i].GetNumCaraSeleccionada() == posicionCarasABuscar[i])
                                {
                                    // The text shows level+1, so difficulty 0 appears as 1. The
                                    // bonus in textoFallo repeats the time part of the score
                                    // formula.
                                    textoAcierto = Idioma.Traducir("Win") + " " + Convert.ToString(nivelDificultad + 1) + ".   (+" + Convert.ToString((nivelDificultad + 1) * 1000) + ")";
                                    textoFallo = Idioma.Traducir("TeHanSobrado")
                                          + " " + manos[i].GetStrTiempoCronometro()
                                          + " " + Idioma.Traducir("Segundos")
                                          + Idioma.Traducir("TeHanSobrado2")
                                          + ".    (+" + ((int)(1000d * (manos[i].GetTiempoCronometro() / (GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000)))).ToString() + ")";
                                    haAcertado = true;
                                    // Score = (level+1)*1000 plus up to 1000 for time left, as a
                                    // fraction of the full duration in milliseconds. Example:
                                    // level 2 with 3000 ms left of 10 s gives 3000 + 300 = 3300.
                                    ptsNeneGanados = ((int)nivelDificultad + 1) * 1000 + (int)(1000d * (manos[i].GetTiempoCronometro() / (GetDuracionSegundosMinijuego((int)nivelDificultad) * 1000)));
                                }
                                else
                                {
                                    textoAcierto = Idioma.Traducir("Lose");
                                    textoFallo = Idioma.Traducir("LoseSeBusca_CaraIncorrecta");
                                    haAcertado = false;
                                }
                            }
                            else
                            {
                                textoAcierto = Idioma.Traducir("Lose");
                                textoFallo = Idioma.Traducir("LoseSeBusca_NingunaCaraSeleccionada");
                                haAcertado = false;
                            }
                        }

                        //Vamos ajustando la info del ultimo minijuego jugado para cada usuario
                        InfoResultadoMinijuego infoResultadoMinijuego = infoJugadores.GetInfoJugador(i).GetInfoUltimoMinijuegoJugado();
                        // Every slot is reset, so uncontrolled players get no hit, empty texts and
                        // 0 points rather than keeping the result of a previous game.
                        infoResultadoMinijuego.Reset(haAcertado, textoAcierto, textoFallo, ptsNeneGanados);
                    }

                    estado = Estado.FIN_JUEGO;
                    break;

                case Estado.FIN_JUEGO: break;
            }
        }
    }
}
