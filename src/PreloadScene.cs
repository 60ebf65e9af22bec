/*
 * Drives a loading screen that shows streaming progress and, meanwhile, cycles through riddles. On
 * each frame, Update first advances the riddle cycle in generaAdivinanza, which writes to the
 * GUIText of the object named "Adivinanza". It then either loads "Inicio" once "Cibers_Scene" can
 * be loaded, or writes the rounded load percentage to the "Porcentaje" object. The counter
 * contadorAviso, the chosen index adivinanzaNumero and the table arrAdivina are shared between the
 * question step and the later answer step, so each answer shown belongs to the last question
 * picked.
 */
using System;
using UnityEngine;

[Serializable]
public class PreloadScene : MonoBehaviour
{
    /// <summary>
    /// Index into arrAdivina of the riddle currently on screen; it is set at count 250 and read
    /// again after 500, so the answer matches the question.
    /// </summary>
    public int adivinanzaNumero;

    /// <summary>
    /// Counts calls to generaAdivinanza, one per frame, so riddle timing depends on frame rate
    /// rather than seconds.
    /// </summary>
    public int contadorAviso;

    public string pregunta;

    public string respuesta;

    public UnityScript.Lang.Array arrAdivina;

    public PreloadScene()
    {
        this.pregunta = string.Empty;
        this.respuesta = string.Empty;
        // Each entry is a two-element pair: the question at index 0 and its answer at index 1.
        // There are 22 pairs, so valid indices run from 0 to 21.
        this.arrAdivina = new UnityScript.Lang.Array(new string[][]
        {
            new string[]
            {
                "¿Qué le dijo el cerillo a la caja?",
                "¡Por tí pierdo la cabeza!"
            },
            new string[]
            {
                "¿Cuál es el animal más viejo del mundo?",
                "¡La vaca porque aun se ve en blanco y negro!"
            },
            new string[]
            {
                "¿Qué le dijo una pared a otra pared?",
                "¡Nos vemos en la esquina!"
            },
            new string[]
            {
                "¿Qué le dijo un gusano a otro gusano?",
                "¡Vamos a dar la vuelta a la manzana!"
            },
            new string[]
            {
                "¿Qué le dijo el ganso a la gansa?",
                "¡Ven gansa!"
            },
            new string[]
            {
                "¿Qué le dijo un semáforo a otro semáforo?",
                "¡No me mires que me estoy cambiando!"
            },
            new string[]
            {
                "¿Qué le dijo un pato a otro pato?",
                "¡Vamos empatados!"
            },
            new string[]
            {
                "¿Qué le dijo un celular a otro celular?",
                "¡Tengo celulitis!"
            },
            new string[]
            {
                "¿Qué le dijo la cuchara a la gelatina?",
                "¡No tiembles cobarde!"
            },
            new string[]
            {
                "¿Qué le dijo un botón a otro botón?",
                "¡Tengo la vida en un hilo!"
            },
            new string[]
            {
                "¿Qué le dijo el cuadro a la pared?",
                "¡Perdón que te de la espalda!"
            },
            new string[]
            {
                "¿Qué le dijo una piedra a otra piedra?",
                "¡La vida es dura!"
            },
            new string[]
            {
                "¿Qué le dijo la gata a la escopeta?",
                "¡Las 2 tenemos gatillos!"
            },
            new string[]
            {
                "¿Qué le dijo un pez a otro pez?",
                "¡Nada!"
            },
            new string[]
            {
                "¿Qué le dijo un jardinero a otro jardinero?",
                "¡Hablemos mientras podamos!"
            },
            new string[]
            {
                "¿Qué le dijo el 0 al 8?",
                "¡Qué bonito cinturón!"
            },
            new string[]
            {
                "¿Qué le dijo un 0 a otro 0?",
                "¡No somos nada!"
            },
            new string[]
            {
                "¿Qué le dijo un árbol a otro árbol?",
                "¡Nos han dejado plantados!"
            },
            new string[]
            {
                "¿Qué le dijo la cuchara al azúcar?",
                "¡En el café nos vemos!"
            },
            new string[]
            {
                "¿Qué le dijo una copa de árbol a otra?",
                "¡Brindemos!"
            },
            new string[]
            {
                "¿Qué le dijo el huevo a la sartén?",
                "¡Me tienes frito!"
            },
            new string[]
            {
                "¿Qué le dijo el 2 al 0?",
                "¡Veinte conmigo!"
            }
        });
    }
    public virtual void Update()
    {
        // The riddle step runs before the load check, so the counter also advances on the frame in
        // which the level load is requested.
        generaAdivinanza();
        GameObject porcentaje = GameObject.Find("Porcentaje");
        // Once "Cibers_Scene" is fully streamed, the scene loaded is "Inicio", not "Cibers_Scene"
        // itself.
        if (Application.CanStreamedLevelBeLoaded("Cibers_Scene"))
        {
            Application.LoadLevel("Inicio");
        }
        else
        {
            // Progress from 0 to 1 is scaled and rounded to a whole percent; for example, 0.374
            // becomes 37.4 and then 37.
            float progreso = Mathf.Round(Application.GetStreamProgressForLevel("Cibers_Scene") * 100f);
            porcentaje.guiText.text = "Cargando: " + progreso + "%";
            if (progreso == 50f)
            {
                Application.GetStreamProgressForLevel("ContextoWiki");
            }
        }
    }
    public virtual void generaAdivinanza()
    {
        // The checked block would throw on overflow, but the reset after 500 keeps the count far
        // below the int limit.
        checked { ++this.contadorAviso; }
        GameObject adivinanza = GameObject.Find("Adivinanza");
        // Exact equality means a new question is picked only once per cycle, on the frame the
        // count reaches 250.
        if (this.contadorAviso == 250)
        {
            // The integer Range excludes its upper bound, so with 22 pairs the index falls between
            // 0 and 21.
            this.adivinanzaNumero = UnityEngine.Random.Range(0, this.arrAdivina.length);
            this.pregunta = ((string[])this.arrAdivina[this.adivinanzaNumero])[0];
            adivinanza.guiText.text = this.pregunta;
        }
        else
        {
            // The count first exceeds 500 at 501, so a question stays up for counts 250 to 500
            // (251 frames). The answer then stays up from 501, through the reset, to count 249,
            // which is 250 frames.
            if (this.contadorAviso > 500)
            {
                this.respuesta = ((string[])this.arrAdivina[this.adivinanzaNumero])[1];
                adivinanza.guiText.text = this.respuesta;
                this.contadorAviso = 0;
            }
        }
    }
}
