/*
 * Plain record of integer fields for one addon entry, each zero until assigned.
 */
namespace Heroes2.Maps {
public class MP2Addon {
    public MP2Addon() {
    }
    public int indexAddon;
    public int objectNameN1;
    public int indexNameN1;
    public int quantityN;
    public int objectNameN2;
    public int indexNameN2;
    public int uniqNumberN1;
    public int uniqNumberN2;
}
}
