/*
 * Creates the extraction, pool and PCR components on this object, wires them together at start and
 * hands control from extraction to PCR. Each frame it polls extraction until it reports finished,
 * then sets up and starts PCR once, and raises UIFinalizacao.podeFinalizar when the PCR analysis
 * is complete; F7 marks the run as given up in Avaliador.
 */
using UnityEngine;

public class Missao : MonoBehaviour
{


    private PoolOfObjects poolObjects;
    private PassoExtracaoDNA passoExtracaoDNA;
    private BancoTexturas bancoTexturas;
    private EtapaPCR etapaPCR;
    private bool extracaoCompleta;

    // Start is called before the first frame update


    void Start()
    {


        passoExtracaoDNA = gameObject.AddComponent<PassoExtracaoDNA>();
        poolObjects = gameObject.AddComponent<PoolOfObjects>();
        etapaPCR = gameObject.AddComponent<EtapaPCR>();

        bancoTexturas = gameObject.GetComponent<BancoTexturas>();


        // The pool is instantiated before either Inicializar call, since both read its objects.
        poolObjects.instanciarExtracao();

        passoExtracaoDNA.Inicializar(poolObjects, bancoTexturas);
        etapaPCR.Inicializar(poolObjects, bancoTexturas, passoExtracaoDNA.GetControladorExtracao().GetControladorMicroTubo(),
                passoExtracaoDNA.GetControladorExtracao().GetControladorTermociclador());



    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetKeyUp(KeyCode.F7))
        {
            Avaliador.desistiu = true;
        }

        if (!extracaoCompleta)
        {
            CompletouExtracao();
        }

        if (etapaPCR.GetCompletouAnalise())
        {

            UIFinalizacao.podeFinalizar = true;
        }
    }

    void CompletouExtracao()
    {

        if (passoExtracaoDNA.GetFinalizouExtracao() && !etapaPCR.GetEtapaIniciada())
        {


            // SetUp comes before IniciarEtapa because PCR validation needs the Etapa and tubes it
            // prepares.
            etapaPCR.SetUp();
            extracaoCompleta = true;
            etapaPCR.IniciarEtapa();

        }
    }


}
