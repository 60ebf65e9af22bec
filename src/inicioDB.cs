/*
 * Gathers the current user's id and stored best score when the game loads, keeping them in static
 * fields that PuntajeDB reads. Start calls the hosting page through Application.ExternalCall,
 * naming SetSave, SetID and SetUser, and reports a nonzero PlaneBehaviour.score back to the page.
 * A chain of server requests fetches the rest. GetUsuarioDrupal reads the user id, and
 * GetNameEstado asks for the name and state with op 0, falling back to GetName with op 1 when the
 * reply has one line. Either path ends in GetMaxPuntaje, which sets puntajephp.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityScript.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class inicioDB : MonoBehaviour
{
    /// <summary>
    /// Parsed user id, held as a boxed int; PuntajeDB unboxes it to int for its posts.
    /// </summary>
    public static System.Object uidphp;
    public static int juegoPuntajeUsuario;
    public static string juegoPuntajeUsuarioString;
    public static System.Object juegoEstado;
    public static System.Object PuntajeUsuarioMax;
    /// <summary>
    /// Best stored score parsed by GetMaxPuntaje; PuntajeDB.Puntaje compares against it on its
    /// first call.
    /// </summary>
    public static int puntajephp;
    public static System.Object identificadorJuego;
    public static System.Object salasAbiertas;
    public static bool usuarioDatos;
    public static string user;
    public static string saved;

    public static string URL = "http://games.example/sites/default/files/prueba.php";
    public static string UrlName = "http://games.example/unity/getName.php?";
    public static string UrlMaxPuntuacion = "http://games.example/unity/getPuntuacionMaxima.php?";
    public static string sUsuario = string.Empty;
    public static string sName = string.Empty;
    public static string nombreJugador = string.Empty;
    /// <summary>
    /// Starts as "0"; SetID replaces it, and Start parses it into uidphp when it isn't equal to 0.
    /// </summary>
    public static string id = "0";

    public virtual void SetSave(string saved)
    {
        // Only positive scores are sent, so a negative score that passes Start's != 0 check is
        // still dropped here.
        if (PlaneBehaviour.score > 0)
        {
            Application.ExternalCall("SaveInfo", saved);
        }
    }

    public virtual void SetID(string id)
    {
        inicioDB.id = id;
    }

    public virtual void SetUser(string user)
    {
        inicioDB.user = user;
        nombreJugador = user;
    }

    public virtual void SceneChanged(int nivel)
    {
        // Sends the uid, nivel + 1 and nivel; Start passes 1, which gives uid, 2, 1.
        Application.ExternalCall("SceneChanged", new object[]{uidphp,nivel + 1,nivel});
    }

    public virtual void GameEnded(object puntajeNivel)
    {
        // The parameter is unused; sends 4, the uid, the current score, 1 and 1, in that order.
        Application.ExternalCall("GameEnded", new object[]{4,uidphp,PlaneBehaviour.score,1,1});
    }

    public virtual void Start()
    {
        // Passes a name and the names of SetSave, SetID and SetUser as strings to the page
        // function GetInitialInfo.
        Application.ExternalCall("GetInitialInfo", new object[]{"datosDB","SetSave","SetID","SetUser"});
        if (PlaneBehaviour.score != 0)
        {
            SetSave(PuntajeDB.saved);
            SceneChanged(1);
            GameEnded(PlaneBehaviour.score);
        }
        // Compared through the Boo runtime's equality; when not equal, id is assigned to sUsuario
        // and parsed, and Int32.Parse throws if it isn't numeric.
        if (!RuntimeServices.EqualityOperator(id, 0))
        {
            sUsuario = id;
            uidphp = System.Int32.Parse(id);
        }
        else
        {
            // The vioMaximos flag is reset so that PuntajeDB.Puntaje can post again, and
            // usuarioDatos is set to true.
            DespliegaPuntaje.vioMaximos = false;
            if (usuarioDatos == false)
            {
                usuarioDatos = true;
            }
        }
    }

    public virtual void Update()
    {
    }

    public virtual IEnumerator GetUsuarioDrupal()
    {
        var w = new WWW(URL);
        yield return w;
        if (w.error == null)
        {
            sUsuario = w.text;
            // Started before uidphp is assigned, but it uses only the text it is given, so the
            // order doesn't change its request.
            StartCoroutine_Auto(GetNameEstado(sUsuario));
            uidphp = System.Int32.Parse(sUsuario);
        }
    }

    public virtual IEnumerator GetNameEstado(System.Object sUsuario)
    {
        var op = 0;
        var usuario = sUsuario;
        // A non-string id is coerced to string before it is escaped into the query.
        if (!(usuario is string))
        {
            usuario = RuntimeServices.Coerce(usuario, typeof(string));
        }
        var envioDatos = UrlName + "sUsuario=" + WWW.EscapeURL((string)usuario) + "&op=" + op;
        var wE = new WWW(envioDatos);
        yield return wE;
        if (wE.error != null)
        {
            Debug.Log("no hay datos");
        }
        else
        {
            var returnCharEs = "\n"[0];
            var commaCharEs = ","[0];
            var dataLinesEs = wE.text.Split(new char[] {returnCharEs});
            ArrayList buildDataPairsEs = new ArrayList();
            for (var i = 0; i < dataLinesEs.Length; i++)
            {
                var dataPairEs = dataLinesEs[i].Split(new char[] {commaCharEs});
                buildDataPairsEs.Add(dataPairEs);
            }
            var dataPairsEs = buildDataPairsEs.ToArray();
            // More than one line means the first line holds the record; e.g. "N,2,1,300,1\n" sets
            // nombreJugador to "N", identificadorJuego to 2, salasAbiertas to 1, both score fields
            // to 300 and juegoEstado to 1. A one-line reply goes to GetName instead.
            if (dataPairsEs.Length > 1)
            {
                var datos = (string[])dataPairsEs[0];
                nombreJugador = datos[0];
                identificadorJuego = System.Int32.Parse(datos[1]);
                salasAbiertas = System.Int32.Parse(datos[2]);
                juegoPuntajeUsuarioString = datos[3];
                juegoPuntajeUsuario = System.Int32.Parse(datos[3]);
                juegoEstado = System.Int32.Parse(datos[4]);
                StartCoroutine_Auto(GetMaxPuntaje(sUsuario));
            }
            else
            {
                StartCoroutine_Auto(GetName(sUsuario));
            }
        }
    }

    public virtual IEnumerator GetName(System.Object sUsuario)
    {
        var op = 1;
        var usuario = sUsuario;
        if (!(usuario is string))
        {
            usuario = RuntimeServices.Coerce(usuario, typeof(string));
        }
        var envioDatosA = UrlName + "sUsuario=" + WWW.EscapeURL((string)usuario) + "&op=" + op;
        var wD = new WWW(envioDatosA);
        yield return wD;
        if (wD.error != null)
        {
            Debug.Log("no hay datos");
        }
        else
        {
            var returnCharDa = "\n"[0];
            var commaCharDa = ","[0];
            var dataLinesDa = wD.text.Split(new char[] {returnCharDa});
            ArrayList buildDataPairsDa = new ArrayList();
            var i = 0;
            while (i < dataLinesDa.Length)
            {
                var dataPairDa = dataLinesDa[i].Split(new char[] {commaCharDa});
                buildDataPairsDa.Add(dataPairDa);
                i++;
            }
            var dataPairsDa = buildDataPairsDa.ToArray();
            // Reads element 0 of the first line's fields, the name.
            var nombre = RuntimeServices.GetSlice(dataPairsDa[0], string.Empty, new object[] {0});
            if (!(nombre is string))
            {
                nombre = RuntimeServices.Coerce(nombre, typeof(string));
            }
            nombreJugador = (string)nombre;
        }
        // Runs even when the name request failed, so the maximum is still loaded.
        StartCoroutine_Auto(GetMaxPuntaje(sUsuario));
    }

    public virtual IEnumerator GetMaxPuntaje(System.Object sUsuario)
    {
        var idJuego = 1;
        var usuario = sUsuario;
        if (!(usuario is string))
        {
            usuario = RuntimeServices.Coerce(usuario, typeof(string));
        }
        var envioDatosMax = UrlMaxPuntuacion + "sUsuario=" + WWW.EscapeURL((string)usuario) + "&idJuego=" + idJuego;
        var wM = new WWW(envioDatosMax);
        yield return wM;
        if (wM.error != null)
        {
            print(wM.error);
        }
        else
        {
            var returnCharMax = "\n"[0];
            var commaCharMax = ","[0];
            var dataLinesMax = wM.text.Split(new char[] {returnCharMax});
            ArrayList buildDataPairsMax = new ArrayList();
            for (var i = 0; i < dataLinesMax.Length; i++)
            {
                var dataPairMax = dataLinesMax[i].Split(new char[] {commaCharMax});
                buildDataPairsMax.Add(dataPairMax);
            }
            var dataPairsMax = buildDataPairsMax.ToArray();
            // sName receives the whole reply text, not a parsed field.
            sName = wM.text;
            // As in PuntajeDB.GetMaxPuntajeFinal, a reply without a newline counts as a score of
            // 0, while "120\n" parses to 120.
            if (dataPairsMax.Length == 1)
            {
                PuntajeUsuarioMax = "0";
            }
            else
            {
                PuntajeUsuarioMax = ((string[])dataPairsMax[0])[0];
            }
            puntajephp = System.Int32.Parse((string)PuntajeUsuarioMax);
        }
        wM.Dispose();
    }
}
