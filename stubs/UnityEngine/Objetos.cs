// Substituto do motor Unity (stand-in for the Unity engine): Object, GameObject, Component, Transform
// e MonoBehaviour, com o comportamento do motor de que os scripts dependem. Nada de física nem desenho.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public class Object
    {
        internal bool destruido;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            Motor.Destruir(obj);
        }

        // Como no motor: um objeto destruído é igual a null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNulo = a is null || a.destruido;
            bool bNulo = b is null || b.destruido;
            if (aNulo || bNulo)
                return aNulo && bNulo;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object outro)
        {
            return base.Equals(outro);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        private bool ativo = true;
        internal readonly List<Component> componentes = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = Adicionar(new Transform());
            Motor.Registrar(this);
        }

        public Transform transform { get; }

        public GameObject gameObject => this;

        public bool activeSelf => ativo;

        public bool activeInHierarchy => ativo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (ativo != value)
                Renderizador.Notar(this, null, Mostrar(ativo), Mostrar(value));
            ativo = value;
        }

        private static string Mostrar(bool ativo)
        {
            return ativo ? "visível" : "oculto";
        }

        // Um componente sem construtor sem argumentos é criado sem construtor, como o motor faz.
        public T AddComponent<T>() where T : Component
        {
            ConstructorInfo construtor = typeof(T).GetConstructor(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            T componente = construtor != null ? (T)construtor.Invoke(null) : (T)RuntimeHelpers.GetUninitializedObject(typeof(T));
            Adicionar(componente);
            Motor.Registrar(componente);
            return componente;
        }

        private T Adicionar<T>(T componente) where T : Component
        {
            componente.gameObject = this;
            componentes.Add(componente);
            return componente;
        }

        public T GetComponent<T>()
        {
            return componentes.Where(c => !c.destruido).OfType<T>().FirstOrDefault();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            // A tag with no match gives null here and an empty array from FindGameObjectsWithTag.
            // Unity instead throws for a tag that is not defined.
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            return Motor.objetos.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public override string name
        {
            get => gameObject.name;
            set => gameObject.name = value;
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class MonoBehaviour : Component
    {
    }

    public enum Space { World, Self }

    public class Transform : Component
    {
        private Transform pai;
        private readonly List<Transform> filhos = new List<Transform>();

        public Vector3 localPosition { get; set; }

        public Vector3 eulerAngles { get; set; }

        public Vector3 position
        {
            // World position is just the sum of local positions up the chain, ignoring each
            // parent's rotation and scale, which Unity applies.
            get => pai == null ? localPosition : pai.position + localPosition;
            set => localPosition = pai == null ? value : value - pai.position;
        }

        public Transform parent
        {
            get => pai;
            set
            {
                pai?.filhos.Remove(this);
                pai = value;
                pai?.filhos.Add(this);
            }
        }

        public Transform GetChild(int index)
        {
            return filhos[index];
        }

        public void Rotate(Vector3 eulers)
        {
            Rotate(eulers, Space.Self);
        }

        public void Rotate(float xAngle, float yAngle, float zAngle, Space relativeTo)
        {
            Rotate(new Vector3(xAngle, yAngle, zAngle), relativeTo);
        }

        // Soma os ângulos à rotação que o objeto já tem, cada um entre 0 e 360.
        public void Rotate(Vector3 eulers, Space relativeTo)
        {
            // relativeTo is ignored and each axis is added on its own. Unity composes rotations,
            // so turning several axes at once can end elsewhere than this sum.
            Vector3 soma = eulerAngles + eulers;
            eulerAngles = new Vector3(Angulo(soma.x), Angulo(soma.y), Angulo(soma.z));
        }

        private static float Angulo(float graus)
        {
            graus %= 360f;
            return graus < 0 ? graus + 360f : graus;
        }
    }
}
