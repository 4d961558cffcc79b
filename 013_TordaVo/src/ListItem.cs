namespace TordaVo
{
    /// <summary>
    /// Elemento de lista: clave y nombre (listas seleccionables).
    /// </summary>
    public class ListItem
    {
        public string ID;
        public string Name;

        public ListItem(string strID, string strName)
        {
            ID = strID;
            Name = strName;
        }
    }
}
