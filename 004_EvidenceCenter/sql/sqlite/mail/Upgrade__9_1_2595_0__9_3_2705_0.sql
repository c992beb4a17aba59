UPDATE DbVersion SET Major = 9, Minor = 3, Build = 2705;
