/// <summary>
/// Keeps one ushort in two encoded copies: m_encData with every bit flipped by XOR 65535, and a
/// list entry XORed with 0, which leaves it unchanged. GetData flips m_encData back, so 5 is stored
/// as 65530, and 65530 ^ 65535 gives 5. SetData rewrites both copies, and CheckMemoryHack compares
/// their decoded values before each get or set.
/// </summary>
public class EncryptionDataUShort {
    private System.Collections.Generic.List<ushort> m_secretDataList;
    private int m_idx;
    private int m_size;
    private ushort m_encData;
    private bool m_b_init;
    public EncryptionDataUShort(ushort data) {
        m_size = 1;
        m_secretDataList = new System.Collections.Generic.List<ushort>();
        for (int i = 0; i < m_size; i++) {
            m_secretDataList.Add(data);
        }
        m_idx = 0;
        SetData(data);
        // Set only after the first SetData, so CheckMemoryHack skips its comparison while
        // m_encData still holds its default zero.
        m_b_init = true;
    }
    public ushort GetData() {
        CheckMemoryHack();
        return GetDecryptionData(m_encData, false);
    }
    public void SetData(ushort data) {
        CheckMemoryHack();
        int count = 1;
        m_idx = count == 0 ? m_idx : count - 1;
        m_secretDataList[m_idx] = GetEncryptionData(data, true);
        m_encData = GetEncryptionData(data, false);
    }
    private ushort GetEncryptionData(ushort data) {
        return GetEncryptionData(data, false);
    }
    private ushort GetEncryptionData(ushort data, bool isSecretData) {
        if (isSecretData) {
            return (ushort)(data ^ 0);
        }
        return (ushort)(data ^ 65535);
    }
    private ushort GetDecryptionData(ushort data) {
        return GetEncryptionData(data, false);
    }
    private ushort GetDecryptionData(ushort data, bool isSecretData) {
        return GetEncryptionData(data, isSecretData);
    }
    private void CheckMemoryHack() {
        if (m_b_init && GetDecryptionData(m_secretDataList[m_idx], true) != GetDecryptionData(m_encData, false)) {
        }
    }
}
