/*
 * Plain value pair: a name string and an integer type id.
 */
namespace SyraLix.UI
{
    struct Eqto
    {
        public string nome;
        public int id_tipo_eqto;
    }
}
