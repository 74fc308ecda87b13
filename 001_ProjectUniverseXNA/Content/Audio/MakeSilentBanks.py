# Writes the game's XACT banks as silent placeholders (no XACT tool runs here), in the binary layout MonoGame 3.8.6 reads:
# "Project Universe.xgs" (one category, the cue variable "Volume"), "Memory Wavebank.xwb" and "Streaming Wavebank.xwb"
# (one half-second silent 16-bit PCM wave each), and one .xsb per e_Sounds* enum of PUX/Audios/g_AudioManager.cs holding a cue
# for every member (MAX_SOUNDS aside), each cue a simple sound playing the silent wave. Run: python3 MakeSilentBanks.py
import os
import re
import struct

HERE = os.path.dirname(os.path.abspath(__file__))
ENUMS = os.path.join(HERE, '..', '..', 'src', 'Project_Universe_XNA', 'Audios', 'g_AudioManager.cs')
BANKS = {'Explosion': 'Explosions', 'Menu': 'Menu', 'Music': 'Songs', 'Other': 'Other', 'Quickmod': 'Quickmod', 'Ship': 'Ship', 'Weapon': 'Weapons'}
RATE = 22050


def write(name, data):
    with open(os.path.join(HERE, name), 'wb') as f:
        f.write(data)


def settings():
    categories = [b'Default\0']
    variables = [b'Volume\0']
    header_size = 77
    category_offset = header_size
    variable_offset = category_offset + 10 * len(categories)
    category_names_offset = variable_offset + 13 * len(variables)
    variable_names_offset = category_names_offset + len(b''.join(categories))
    header = struct.pack('<4sHHHIIB', b'XGSF', 0, 42, 0, 0, 0, 1)
    header += struct.pack('<7H', len(categories), len(variables), 0, 0, 0, 0, 0)
    header += struct.pack('<11I', category_offset, variable_offset, 0, 0, 0, 0, category_names_offset, variable_names_offset, 0, 0, 0)
    # category: max instances (255 = no limit), fade in, fade out, crossfade, unknown, volume (180 = 0 dB), flags
    category = struct.pack('<BHHBHBB', 255, 0, 0, 0, 0, 180, 0)
    # variable: flags (1 public, 4 per cue instance), initial, minimum, maximum
    variable = struct.pack('<Bfff', 1 | 4, 0.0, -96.0, 6.0)
    return header + category + variable + b''.join(categories) + b''.join(variables)


def wavebank(bank_name):
    wave = bytes(RATE)  # half a second of silence, 16-bit mono
    header_size = 52
    data_offset = header_size
    entries_offset = data_offset + 84
    wave_offset = entries_offset + 24
    header = struct.pack('<4sii', b'WBND', 46, 44)
    header += struct.pack('<10i', data_offset, 84, entries_offset, 24, 0, 0, 0, 0, wave_offset, len(wave))
    data = struct.pack('<ii64siii', 0, 1, bank_name.encode(), 24, 64, 4)
    pcm_format = 0 | (1 << 2) | (RATE << 5) | (2 << 23) | (1 << 31)  # PCM, 1 channel, rate, block align 2, 16-bit
    entry = struct.pack('<iIiiii', 0, pcm_format, 0, len(wave), 0, 0)
    return header + data + entry + wave


def soundbank(cues, wave_bank_name):
    header_size = 74
    wave_bank_names_offset = header_size
    cue_names = b''.join(cue.encode() + b'\0' for cue in cues)
    cue_names_offset = wave_bank_names_offset + 64
    cues_offset = cue_names_offset + len(cue_names)
    sounds_offset = cues_offset + 5 * len(cues)
    header = struct.pack('<4sHHHIIB', b'SDBK', 0, 43, 0, 0, 0, 1)
    header += struct.pack('<HHHHBHHH', len(cues), 0, 0, len(cues), 1, len(cues), len(cue_names), 0)
    header += struct.pack('<10I', cues_offset, 0, cue_names_offset, 0, 0, 0, wave_bank_names_offset, 0, 0, sounds_offset)
    simple_cues = b''.join(struct.pack('<BI', 0, sounds_offset + 12 * i) for i in range(len(cues)))
    # simple sound: flags, category 0, volume (180 = 0 dB), pitch, priority, entry length, track 0 of wave bank 0
    sounds = b''.join(struct.pack('<BHBhBHHB', 0, 0, 180, 0, 0, 12, 0, 0) for cue in cues)
    return header + struct.pack('<64s', wave_bank_name.encode()) + cue_names + simple_cues + sounds


source = open(ENUMS).read()
write('Project Universe.xgs', settings())
write('Memory Wavebank.xwb', wavebank('Memory Wavebank'))
write('Streaming Wavebank.xwb', wavebank('Streaming Wavebank'))
for group, body in re.findall(r'enum\s+e_Sounds(\w+)\s*\{([^}]*)\}', source):
    members = [m.strip() for m in re.sub(r'//.*', '', body).split(',')]
    cues = [m for m in members if m and m != 'MAX_SOUNDS']
    write(BANKS[group] + '.xsb', soundbank(cues, 'Streaming Wavebank' if group == 'Music' else 'Memory Wavebank'))
